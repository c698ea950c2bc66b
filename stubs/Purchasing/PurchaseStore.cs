// Stand-in for the billing store: nothing is paid, so a purchase is declined unless a test marked the product paid.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public static class PurchaseStore
	{
		static readonly List<IPurchaseDelegate> _delegates = new List<IPurchaseDelegate>();

		static readonly List<string> _paidProductIds = new List<string>();

		public static void AddDelegate(IPurchaseDelegate purchaseDelegate)
		{
			_delegates.Add(purchaseDelegate);
		}

		public static void Purchase(string productId)
		{
			if (!_paidProductIds.Contains(productId))
			{
				Debug.Log("[store] purchase of " + productId + " failed: " + PurchaseFailureReason.PaymentDeclined);
				foreach (var purchaseDelegate in LiveDelegates())
				{
					purchaseDelegate.OnPurchaseFailure(productId, PurchaseFailureReason.PaymentDeclined);
				}
				return;
			}
			foreach (var purchaseDelegate in LiveDelegates())
			{
				purchaseDelegate.OnPurchaseComplete(productId);
			}
		}

		public static void RestorePurchases()
		{
			foreach (var productId in _paidProductIds)
			{
				foreach (var purchaseDelegate in LiveDelegates())
				{
					purchaseDelegate.OnPurchaseComplete(productId);
				}
			}
		}

		/// <summary>
		/// For tests only: marks a product as paid (or unpaid again), so Purchase and RestorePurchases
		/// complete it. Nothing in the game may call it.
		/// </summary>
		public static void SetPaid(string productId, bool paid = true)
		{
			_paidProductIds.Remove(productId);
			if (paid)
			{
				_paidProductIds.Add(productId);
			}
		}

		// The delegates that are not destroyed Unity objects.
		static List<IPurchaseDelegate> LiveDelegates()
		{
			_delegates.RemoveAll(purchaseDelegate => purchaseDelegate is Object && (Object)purchaseDelegate == null);
			return new List<IPurchaseDelegate>(_delegates);
		}
	}
}
