/*
 * Wraps Google Play in-app billing behind a state that callers poll. Initialization starts the
 * service. Product records the product id and marks the purchase as Connecting, and the
 * SuccessProduct, FailureProduct and CancelProduct callbacks replace that state with the outcome.
 * Callers poll GetProductResult, read the error text or transaction through the getters, and then
 * call EndProduct to consume the stored product and reset to None. Product, ReStore and End do
 * nothing until mIsInitialization is true, and Initialization itself clears it, so something
 * outside these methods must set it once setup completes.
 */
using UnityEngine;

using Prime31;

/// <summary>
/// AndroidストアのManager.
/// </summary>
public class AppStoreManager : SingletonMonoBehaviour< AppStoreManager >
{
	public enum eProductResult
	{
		None		= -1,

		Connecting	=  0,			// スーパーで接続中

		Success		=  1,			// 成功
		Failure		=  2,			// 失敗
		Cancel		=  3,			// キャンセル
	};

	public bool  mIsInitialization = false;

	private eProductResult	mIsSuccess;										// 成功したか

	private string			mToEroorMess;					// エラー
	private string			mSuccessProduct;				// 成功した商品
	private string			mNowProduct = string.Empty;		// いま処理中の商品

	private void Awake()
	{
		// Only the instance registered as the singleton survives; a duplicate removes this
		// component before it can add a second event listener.
		if( this != SingletonMonoBehaviour< AppStoreManager >.Instance )
		{
			Destroy( this );
			return;
		}

		// イベントを受け取るクラスを登録.
		gameObject.AddComponent< GoogleIABEventListener >();
	}

	/// <summary>
	/// 初期化.
	/// </summary>
	public void Initialization( string publickey , string[] productIds )
	{
		mIsInitialization	= false;
		mIsSuccess			= eProductResult.None;

		GoogleIAB.init( publickey );
	}

	/// <summary>
	/// 商品購入.
	/// </summary>
	public void Product( string productId )
	{
		if( !mIsInitialization )
		{
			return;
		}

		mIsSuccess = eProductResult.Connecting;
		mNowProduct = productId;

		GoogleIAB.purchaseProduct( productId );
	}

	/// <summary>
	/// 課金の成功失敗をチェック.
	/// </summary>
	public eProductResult GetProductResult()
	{
		return mIsSuccess;
	}

	/// <summary>
	/// 購入した物品を消費.
	/// </summary>
	public void EndProduct()
	{
		// Resetting to None first lets the next GetProductResult poll report that no purchase is
		// pending, while mNowProduct still holds the id from the last Product call for the consume
		// request.
		mIsSuccess = eProductResult.None;
		GoogleIAB.consumeProduct( mNowProduct );

		mNowProduct = string.Empty;
	}

	/// <summary>
	/// 物品を（同期）.
	/// </summary>
	public void ReStore( string[] productIds )
	{
		if( !mIsInitialization )
		{
			return;
		}

		GoogleIAB.queryInventory( productIds );
	}

	/// <summary>
	/// 終了.
	/// </summary>
	public void End()
	{
		if( !mIsInitialization )
		{
			return;
		}

		GoogleIAB.unbindService();
	}

	/// <summary>
	/// エラー内容を返す.
	/// </summary>
	public string GetToEroorMess()
	{
		return mToEroorMess;
	}

	/// <summary>
	/// 成功した製品を返す.
	/// </summary>
	public string GetSuccessProduct()
	{
		return mSuccessProduct;
	}

	/// <summary>
	/// 成功.
	/// </summary>
	public void SuccessProduct( string transaction )
	{
		mIsSuccess		= eProductResult.Success;
		mSuccessProduct	= transaction;
	}

	/// <summary>
	/// 失敗.
	/// </summary>
	public void FailureProduct( string toerror )
	{
		mToEroorMess	= toerror;
		mIsSuccess		= eProductResult.Failure;
	}

	/// <summary>
	/// キャンセル.
	/// </summary>
	public void CancelProduct( string toerror )
	{
		mToEroorMess	= toerror;
		mIsSuccess		= eProductResult.Cancel;
	}
}
