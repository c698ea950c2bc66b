/*
 * Data-free event dispatched under the type GameStartedEvent, the same string as TYPE.
 */
using UnityEngine;

namespace Events {
    public class GameStartedEvent : Event {
        public const string TYPE = "GameStartedEvent";

        public GameStartedEvent() : base("GameStartedEvent") {
        }
    }
}
