/*
 * Event keyed by TYPE that carries a float MaxHeight given at construction.
 */
namespace Events {
    public class JumpClimaxEvent : Event {
        public static readonly string TYPE = "JumpClimaxEvent";

        public float MaxHeight { get; private set; }

        public JumpClimaxEvent(float maxHeight) : base(TYPE) {
            MaxHeight = maxHeight;
        }
    }
}
