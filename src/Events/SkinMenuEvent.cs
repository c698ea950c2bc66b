/*
 * Data-free event whose type string the caller passes in; OPEN and CLOSE are its two keys.
 */
namespace Events {
    public class SkinMenuEvent : Event {
        public const string OPEN = "SkinMenuEvent.Open";
        public const string CLOSE = "SkinMenuEvent.Close";

        public SkinMenuEvent(string type) : base(type) {
        }
    }
}
