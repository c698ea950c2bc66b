/*
 * A purchase button for _productId that hides itself when ads are already off at Start, or when
 * PurchaseDelegate reports their removal.
 */
using UnityEngine;

namespace Purchases
{
	public class RemoveAdsPurchase : MonoBehaviour
	{
		[SerializeField]
		private string _productId;

		private void Start()
		{
			if (!AdsManager.instance.AreAdsEnable())
			{
				gameObject.SetActive(false);
			}
		}

		public void Purchase()
		{
			UnityEngine.Purchasing.PurchaseStore.Purchase(_productId);
		}

		public void OnAdsRemoved()
		{
			gameObject.SetActive(false);
		}
	}
}
