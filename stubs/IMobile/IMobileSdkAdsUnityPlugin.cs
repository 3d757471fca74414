// Stand-in for the i-mobile ad SDK's Unity plug-in. Ads are blank: it prints what it would show and
// hide (banners by the view id that show returns, interstitials by their spot).
using UnityEngine;

public static class IMobileSdkAdsUnityPlugin
{
	public enum AdType
	{
		AUTO,
	}

	public enum AdAlignPosition
	{
		CENTER,
	}

	public enum AdValignPosition
	{
		BOTTOM,
	}

	private static int lastViewId;

	public static void setTestMode( bool testMode )
	{
	}

	public static void registerInline( string publisherId, string mediaId, string spotId )
	{
		Debug.Log( "[i-mobile] banner spot " + spotId + " registered" );
	}

	public static void registerFullScreen( string publisherId, string mediaId, string spotId )
	{
		Debug.Log( "[i-mobile] interstitial spot " + spotId + " registered" );
	}

	public static void start( string spotId )
	{
	}

	/// <summary>
	/// Shows a banner and returns its view id, which setVisibility takes.
	/// </summary>
	public static int show( string spotId, AdType adType, AdAlignPosition alignPosition, AdValignPosition valignPosition, bool iconPosition )
	{
		lastViewId++;
		Debug.Log( "[i-mobile] banner " + lastViewId + " shown (" + alignPosition + " " + valignPosition + ")" );
		return lastViewId;
	}

	/// <summary>
	/// Shows an interstitial.
	/// </summary>
	public static void show( string spotId )
	{
		Debug.Log( "[i-mobile] interstitial shown" );
	}

	public static void setVisibility( int adViewId, bool visible )
	{
		Debug.Log( "[i-mobile] banner " + adViewId + ( visible ? " visible" : " hidden" ) );
	}
}
