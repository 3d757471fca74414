// Stand-in for Prime31's Google in-app billing plug-in (GoogleIAB, the events it raises through
// GoogleIABManager, and GooglePurchase). There is no store here, so it answers unpaid: init reports
// billing as supported (the licence key is neither made nor checked), and purchaseProduct reports a
// failed purchase with the store's message, unless a test has called SetNextPurchaseSucceeds, which
// makes the next purchase (one only) succeed. Events are raised at once, inside the call.
using System;
using UnityEngine;

namespace Prime31
{
	/// <summary>
	/// A purchase the store reports.
	/// </summary>
	public class GooglePurchase
	{
		public string productId { get; private set; }

		public GooglePurchase( string productId )
		{
			this.productId = productId;
		}
	}

	/// <summary>
	/// The events of the billing plug-in that the game listens to. Billing is always supported
	/// here, so no event says otherwise. The int of purchaseFailedEvent is Google's response code
	/// (1: the buyer cancelled, 4: item unavailable).
	/// </summary>
	public static class GoogleIABManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;

		internal static void RaiseBillingSupported()
		{
			billingSupportedEvent?.Invoke();
		}

		internal static void RaisePurchaseSucceeded( GooglePurchase purchase )
		{
			purchaseSucceededEvent?.Invoke( purchase );
		}

		internal static void RaisePurchaseFailed( string error, int response )
		{
			purchaseFailedEvent?.Invoke( error, response );
		}
	}

	/// <summary>
	/// The calls the game makes to the billing plug-in.
	/// </summary>
	public static class GoogleIAB
	{
		private const string UnavailableMessage = "Item unavailable";

		private static bool nextPurchaseSucceeds;

		/// <summary>
		/// Test hook: the next purchaseProduct succeeds. Only a test's own call sets it, and one
		/// purchase uses it up.
		/// </summary>
		public static void SetNextPurchaseSucceeds()
		{
			nextPurchaseSucceeds = true;
		}

		public static void init( string publicKey )
		{
			Debug.Log( "[GoogleIAB] billing supported" );
			GoogleIABManager.RaiseBillingSupported();
		}

		// Nothing is ever owned here, so there is nothing to report.
		public static void queryInventory( string[] skus )
		{
		}

		public static void purchaseProduct( string sku )
		{
			if( nextPurchaseSucceeds )
			{
				nextPurchaseSucceeds = false;
				Debug.Log( "[GoogleIAB] purchase succeeded: " + sku );
				GoogleIABManager.RaisePurchaseSucceeded( new GooglePurchase( sku ) );
				return;
			}
			Debug.Log( "[GoogleIAB] purchase failed: " + sku + ": " + UnavailableMessage );
			GoogleIABManager.RaisePurchaseFailed( UnavailableMessage, 4 );
		}

		public static void consumeProduct( string sku )
		{
			Debug.Log( "[GoogleIAB] consumed: " + sku );
		}

		public static void unbindService()
		{
		}
	}
}
