/*
 * Data-free event whose type string the caller passes in. Its four strings, perfect landing,
 * non-perfect landing, ENTER_MAX and EXIT_MAX, are separate dispatch keys.
 */
namespace Events {
    public class PerfectEvent : Event {
        public const string PERFECT_LANDING = "PerfectEvent.PERFECT_LANDING";
        public const string ENTER_MAX = "PerfectEvent.ENTER_MAX";
        public const string EXIT_MAX = "PerfectEvent.EXIT_MAX";
        public static string NON_PERFECT_LANDING = "PerfectEvent.NON_PERFECT_LANDING";

        public PerfectEvent(string type) : base(type) {
        }
    }
}
