/*
 * Carries one named integer stat, as a Key and a Value, under the type string StatUpdateEvent.
 */
namespace Events {
    public class StatUpdateEvent : Event {
        public static string TYPE = "StatUpdateEvent";

        public string Key { get; private set; }
        public int Value { get; private set; }

        public StatUpdateEvent(string key, int value) : base(TYPE) {
            Key = key;
            Value = value;
        }
    }
}
