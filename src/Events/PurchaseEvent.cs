/*
 * Event under the type PurchaseEvent, matching TYPE, carrying a product id string.
 */
namespace Events {
    public class PurchaseEvent : Event {
        public const string TYPE = "PurchaseEvent";

        public string ProductId { get; private set; }

        public PurchaseEvent(string productId) : base("PurchaseEvent") {
            ProductId = productId;
        }
    }
}
