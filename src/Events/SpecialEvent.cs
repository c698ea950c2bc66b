/*
 * Data-free event whose type string the caller passes in; STAYING_STILL, NO_HANDS_PERFECT and
 * BACKWARD_DUNE_PASSED are three distinct dispatch keys.
 */
using UnityEngine;

namespace Events {
    public class SpecialEvent : Event {
        public const string STAYING_STILL = "SpecialEvent.StayingStill";
        public const string NO_HANDS_PERFECT = "SpecialEvent.NoHandsPerfect";
        public const string BACKWARD_DUNE_PASSED = "SpecialEvent.BackwardsDunePassed";

        public SpecialEvent(string type) : base(type) {
        }
    }
}
