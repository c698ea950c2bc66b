/*
 * Data-free event whose type string the caller passes in; STARTED, HIGH and HUGE are three
 * separate dispatch keys.
 */
namespace Events {
    public class JumpEvent : Event {
        public static readonly string STARTED = "JumpEvent.STARTED";
        public static readonly string HIGH = "JumpEvent.HIGH";
        public static readonly string HUGE = "JumpEvent.HUGE";

        public JumpEvent(string type) : base(type) {
        }
    }
}
