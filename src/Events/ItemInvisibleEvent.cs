/*
 * Event under the type ItemInvisibleEvent, matching TYPE, carrying the GameObject passed to its
 * constructor as item.
 */
using UnityEngine;

namespace Events {
    public class ItemInvisibleEvent : Event {
        public const string TYPE = "ItemInvisibleEvent";

        public GameObject item;

        public ItemInvisibleEvent(GameObject item) : base("ItemInvisibleEvent") 
        {
            this.item = item;
        }
    }
}
