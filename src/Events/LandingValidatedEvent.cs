/*
 * Event under the type LandingValidatedEvent, equal to TYPE, carrying a Gameplay.Landing.
 * LandingEvent listeners never receive it because the keys differ.
 */
using UnityEngine;

namespace Events {
    public class LandingValidatedEvent : Event {
        public const string TYPE = "LandingValidatedEvent";

        public Gameplay.Landing Landing { get; private set; }

        public LandingValidatedEvent(Gameplay.Landing landing) : base("LandingValidatedEvent") {
            Landing = landing;
        }
    }
}
