/*
 * Event under the type TakeDamageEvent, matching TYPE, carrying a float Strength set at
 * construction.
 */
using UnityEngine;

namespace Events {
    public class TakeDamageEvent : Event {
        public const string TYPE = "TakeDamageEvent";

        public float Strength { get; private set; }

        public TakeDamageEvent(float strength) : base("TakeDamageEvent") {
            Strength = strength;
        }
    }
}
