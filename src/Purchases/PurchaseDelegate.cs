/*
 * Registers with PurchaseStore and handles completed purchases. For the one product id it checks,
 * it disables ads, hides any RemoveAdsPurchase button, and dispatches a PurchaseEvent that
 * PlayerDiamondSkin matches against the same id. Other ids are ignored.
 */
using Events;
using UnityEngine;
using UnityEngine.Purchasing;

namespace Purchases
{
	public class PurchaseDelegate : MonoBehaviour, IPurchaseDelegate
	{
		private void Awake()
		{
			PurchaseStore.AddDelegate(this);
		}

		public void OnInitializeFailure(InitializationFailureReason reason)
		{
			Debug.Log("Failed to initialize purchases.");
		}

		public void OnPurchaseComplete(string productId)
		{
			if (productId.Equals("com.example.iap.noads"))
			{
				RemoveAds();
				GameEvents.DispatchEvent(new PurchaseEvent(productId));
			}
		}

		private void RemoveAds()
		{
			AdsManager.instance.DisableAds();
			var removeAdsPurchase = FindObjectOfType<RemoveAdsPurchase>();
			if (removeAdsPurchase != null)
			{
				removeAdsPurchase.OnAdsRemoved();
			}
		}

		public void OnPurchaseFailure(string productId, PurchaseFailureReason reason)
		{
		}
	}
}
