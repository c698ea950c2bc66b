/*
 * Data-free event whose base type is taken from TYPE itself.
 */
namespace Events {
    public class ReviveEvent : Event {
        public static readonly string TYPE = "ReviveEvent";
        public ReviveEvent() : base(TYPE) {}
    }
}
