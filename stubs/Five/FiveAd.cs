// Stand-in for the Five video ad SDK (FiveAd, FiveAdConfig, FiveAdW320H180 and the enums and
// interfaces FiveManager uses). An ad is blank: LoadAd loads it at once (OnFiveAdLoad); Add shows
// it (OnFiveAdStart), it plays for PlaySeconds of game time on a hidden kept object "FiveAd", and
// then reports OnFiveAdViewThrough. Remove takes the ad away, and a view-through still pending is
// then not reported.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum FiveAdFormat
{
	FiveAdFormatInterstitialPortrait,
	FiveAdFormatInterstitialLandscape,
	FiveAdFormatInFeed,
	FiveAdFormatW320H180,
}

public enum FiveAdState
{
	FiveAdStateNotLoaded,
	FiveAdStateLoaded,
	FiveAdStateShowing,
	FiveAdStateClosed,
	FiveAdStateError,
}

// The stand-in never fails, so it names no error.
public enum FiveAdErrorCode
{
}

public interface FiveAdInterface
{
}

public interface FiveAdListener
{
	void OnFiveAdLoad( FiveAdInterface f );
	void OnFiveAdError( FiveAdInterface f, FiveAdErrorCode errorCode );
	void OnFiveAdClick( FiveAdInterface f );
	void OnFiveAdClose( FiveAdInterface f );
	void OnFiveAdStart( FiveAdInterface f );
	void OnFiveAdPause( FiveAdInterface f );
	void OnFiveAdResume( FiveAdInterface f );
	void OnFiveAdViewThrough( FiveAdInterface f );
	void OnFiveAdReplay( FiveAdInterface f );
}

public class FiveAdConfig
{
	public List<FiveAdFormat> formats = new List<FiveAdFormat>();
	public bool isTest;

	// No account is checked here, so the app id is not kept.
	public FiveAdConfig( string appId )
	{
	}
}

public static class FiveAd
{
	private static PluginRunner runner;

	public static void Initialize( FiveAdConfig config, GameObject gameObject )
	{
		Debug.Log( "[Five] initialized" );
	}

	// Loading is always on here.
	public static void EnableLoading( bool enable )
	{
	}

	internal static void Run( IEnumerator routine )
	{
		if( runner == null )
		{
			runner = PluginRunner.Create( "FiveAd" );
		}
		runner.StartCoroutine( routine );
	}
}

public class FiveAdW320H180 : FiveAdInterface
{
	private const float PlaySeconds = 3f;

	private FiveAdListener listener;
	private FiveAdState state = FiveAdState.FiveAdStateNotLoaded;
	private int width;
	private int showCount;		// raised by each Add and Remove, so an old play does not report

	public FiveAdW320H180( string slotId, int width )
	{
		this.width = width;
	}

	public void SetListener( FiveAdListener listener )
	{
		this.listener = listener;
	}

	public FiveAdState GetState()
	{
		return state;
	}

	public int GetWidth()
	{
		return width;
	}

	// The ad keeps the 320 x 180 shape at the width it was made with.
	public int GetHeight()
	{
		return width * 180 / 320;
	}

	public void LoadAd()
	{
		state = FiveAdState.FiveAdStateLoaded;
		if( listener != null ) listener.OnFiveAdLoad( this );
	}

	public void Add( int x, int y )
	{
		if( state != FiveAdState.FiveAdStateLoaded )
		{
			return;
		}
		state = FiveAdState.FiveAdStateShowing;
		showCount++;
		Debug.Log( "[Five] video ad playing at (" + x + ", " + y + ")" );
		if( listener != null ) listener.OnFiveAdStart( this );
		FiveAd.Run( Play( showCount ) );
	}

	public void Remove()
	{
		if( state == FiveAdState.FiveAdStateShowing || state == FiveAdState.FiveAdStateClosed )
		{
			Debug.Log( "[Five] video ad removed" );
		}
		showCount++;
		state = FiveAdState.FiveAdStateNotLoaded;
	}

	private IEnumerator Play( int count )
	{
		yield return new WaitForSeconds( PlaySeconds );
		if( count != showCount )
		{
			yield break;
		}
		state = FiveAdState.FiveAdStateClosed;
		Debug.Log( "[Five] video ad viewed through" );
		if( listener != null ) listener.OnFiveAdViewThrough( this );
	}
}
