/*
 * Data-free event dispatched under the type string DeathEvent, equal to TYPE.
 */
using UnityEngine;

namespace Events {
    public class DeathEvent : Event {
        public const string TYPE = "DeathEvent";

        public DeathEvent() : base("DeathEvent") {
        }
    }
}
