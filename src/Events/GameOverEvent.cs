/*
 * Event under the type GameOverEvent, equal to TYPE, carrying an integer Score set at
 * construction.
 */
using UnityEngine;

namespace Events {
    public class GameOverEvent : Event {
        public const string TYPE = "GameOverEvent";

        public int Score { get; private set; }

        public GameOverEvent(int score) : base("GameOverEvent") {
            Score = score;
        }
    }
}
