// Stand-in for the app stores' in-app billing (Google Play billing, App Store purchases) through
// which the coin packs are sold for real money. There is no store and no payment here: every
// purchase is answered unpaid. Only a test may mark the next purchase of a product paid, by calling
// MarkNextPurchasePaid itself; neither the game nor the host calls it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Billing
{
	public static class BillingStore
	{
		static readonly List<string> paidNext = new List<string>();

		/// <summary>Asks the store to sell one product; the answer says whether it was paid.</summary>
		public static void Purchase(string productId, Action<string, bool> onAnswer)
		{
			bool paid = paidNext.Remove(productId);
			Debug.Log("Billing: purchase of " + productId + (paid ? " paid" : " not paid"));
			onAnswer(productId, paid);
		}

		/// <summary>For tests only: the next purchase of this product is answered paid.</summary>
		public static void MarkNextPurchasePaid(string productId)
		{
			paidNext.Add(productId);
		}
	}
}
