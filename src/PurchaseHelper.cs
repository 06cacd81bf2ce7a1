/*
 * Buys a product whose id is the purchase type's name, and passes the store's answer to one of
 * three callbacks. Paid runs success; Canceled runs the cancel callback only when the purchase
 * holds one; any other answer runs failure. Store.Buy answers at once, so the callback runs before
 * MakePurchase returns.
 */
using System;

namespace EscapeEngine
{
	public class PurchaseHelper
	{
		//-----------------------------------------------------------------------------
		// Buys the product named as the purchase type and calls the callback for the store's answer.
		public void MakePurchase(PurchaseIDType purchaseID, Action successCallback, Action failedCallback, Action canceledCallback)
		{
			Purchase purchase = new Purchase(purchaseID, successCallback, failedCallback, canceledCallback);
			Store.Buy(purchaseID.ToString(), answer => OnStoreAnswer(purchase, answer));
		}
		//-----------------------------------------------------------------------------
		private void OnStoreAnswer(Purchase purchase, StoreAnswer answer)
		{
			switch (answer)
			{
			case StoreAnswer.Paid:
				purchase.SuccessPurchaseCallback();
				break;
			case StoreAnswer.Canceled:
				if (purchase.CanceledPurchaseCallback != null)
				{
					purchase.CanceledPurchaseCallback();
				}
				break;
			default:
				purchase.FailedPurchaseCallback();
				break;
			}
		}
		//-----------------------------------------------------------------------------
	}
}
