/*
 * A restore-purchases control shown only on iPhone, which forwards to
 * PurchaseStore.RestorePurchases.
 */
using UnityEngine;

namespace Purchases
{
	public class RestorePurchases : MonoBehaviour
	{
		private void Start()
		{
			if (Application.platform != RuntimePlatform.IPhonePlayer)
			{
				gameObject.SetActive(false);
			}
		}

		public void Restore()
		{
			UnityEngine.Purchasing.PurchaseStore.RestorePurchases();
		}
	}
}
