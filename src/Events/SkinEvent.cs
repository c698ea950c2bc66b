/*
 * Event for a skin that is unlocked, selected or used for the first time. The caller passes the
 * type string, so this one class serves all three keys, each carrying the skin's type and id.
 */
using UnityEngine;
using Skins;

namespace Events {

    public class SkinEvent : Event {

        public readonly SkinType SkinType;
        public readonly SkinId SkinId;

        public const string UNLOCKED = "SkinEvent.Unlocked";
        public const string SELECTED = "SkinEvent.Selected";
        public const string USED_FIRST_TIME = "SkinEvent.Used";

        public SkinEvent(string eventType, SkinType skinType, SkinId skinId) : base(eventType) {
            SkinType = skinType;
            SkinId = skinId;
        }
    }
}
