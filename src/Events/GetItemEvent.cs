/*
 * Event under the type GetItemEvent, matching TYPE, carrying the item GameObject given to its
 * constructor.
 */
using UnityEngine;

namespace Events {
    public class GetItemEvent : Event {
        public const string TYPE = "GetItemEvent";
        public GameObject item;

        public GetItemEvent(GameObject item) : base("GetItemEvent") {
            this.item = item;
        }
    }
}
