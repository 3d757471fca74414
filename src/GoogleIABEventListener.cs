using UnityEngine;

using Prime31;

/// <summary>
/// Androidストアイベントの受け取り.
/// AppStoreManager adds it to its own object. It hands the billing plug-in's events to
/// AppStoreManager: billing supported allows purchases, and each purchase ends in SuccessProduct,
/// FailureProduct or CancelProduct.
/// </summary>
public class GoogleIABEventListener : MonoBehaviour
{
	// Google's response code for a purchase the buyer cancelled.
	private const int RESPONSE_USER_CANCELED = 1;

	private void OnEnable()
	{
		GoogleIABManager.billingSupportedEvent			+= billingSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent			+= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent			+= purchaseFailedEvent;
	}

	private void OnDisable()
	{
		GoogleIABManager.billingSupportedEvent			-= billingSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent			-= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent			-= purchaseFailedEvent;
	}

	/// <summary>
	/// 課金が使える.
	/// </summary>
	private void billingSupportedEvent()
	{
		SingletonMonoBehaviour< AppStoreManager >.Instance.mIsInitialization = true;
	}

	/// <summary>
	/// 購入成功. The product id is what AppStoreManager.GetSuccessProduct returns.
	/// </summary>
	private void purchaseSucceededEvent( GooglePurchase purchase )
	{
		SingletonMonoBehaviour< AppStoreManager >.Instance.SuccessProduct( purchase.productId );
	}

	/// <summary>
	/// 購入失敗、またはキャンセル.
	/// </summary>
	private void purchaseFailedEvent( string error, int response )
	{
		if( response == RESPONSE_USER_CANCELED )
		{
			SingletonMonoBehaviour< AppStoreManager >.Instance.CancelProduct( error );
		}
		else
		{
			SingletonMonoBehaviour< AppStoreManager >.Instance.FailureProduct( error );
		}
	}
}
