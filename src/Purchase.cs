/*
 * Holds a purchase identifier together with the callbacks for success, failure and cancellation,
 * all set only by the constructors and exposed read-only. Nothing here invokes the callbacks.
 */
using UnityEngine;
using System;

namespace EscapeEngine
{
	public class Purchase
	{
		private PurchaseIDType _purchaseID;
		private Action _successPurchaseCallback;
		private Action _canceledPurchaseCallback;
		private Action _failedPurchaseCallback;
		
		/// <summary>
		/// The canceled callback stays null with this overload, so invoking it without a null check
		/// would throw.
		/// </summary>
		public Purchase(PurchaseIDType purchaseID, Action successCallback, Action failedCallback)
		{
			_successPurchaseCallback = successCallback;
			_failedPurchaseCallback = failedCallback;
			_purchaseID = purchaseID;
		}
	
		public Purchase(PurchaseIDType purchaseID, Action successCallback, Action failedCallback, Action canceledCallback)
		{
			_successPurchaseCallback = successCallback;
			_failedPurchaseCallback = failedCallback;
			_canceledPurchaseCallback = canceledCallback;
			_purchaseID = purchaseID;
		}

		#region Public getter
		
		public PurchaseIDType PurchaseID
		{
			get
			{
				return this._purchaseID;
			}
		}
		
		public Action SuccessPurchaseCallback
		{
			get 
			{
				return _successPurchaseCallback;
			}
		}
		
		/// <summary>
		/// Null when the three-argument constructor was used.
		/// </summary>
		public Action CanceledPurchaseCallback
		{
			get { 
				return _canceledPurchaseCallback;
			}
		}
		
		public Action FailedPurchaseCallback
		{
			get 
			{
				return _failedPurchaseCallback;
			}
		}
		
		#endregion
	}
}
