// Stand-in for the billing plugin: what a listener to the store hears.
namespace UnityEngine.Purchasing
{
	public enum InitializationFailureReason
	{
		PurchasingUnavailable,
		NoProductsAvailable,
		AppNotKnown
	}

	public enum PurchaseFailureReason
	{
		PurchasingUnavailable,
		ProductUnavailable,
		UserCancelled,
		PaymentDeclined,
		Unknown
	}

	public interface IPurchaseDelegate
	{
		void OnInitializeFailure(InitializationFailureReason reason);

		void OnPurchaseComplete(string productId);

		void OnPurchaseFailure(string productId, PurchaseFailureReason reason);
	}
}
