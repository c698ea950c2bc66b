/*
 * Event under the type LandingEvent, equal to TYPE, carrying the Gameplay Landing passed at
 * construction.
 */
using Gameplay;
namespace Events {
    public class LandingEvent : Event {
        public const string TYPE = "LandingEvent";

        public Landing Landing { get; private set; }

        public LandingEvent(Landing landing) : base("LandingEvent") {
            Landing = landing;
        }
    }
}
