// Stand-in for the Adfurikun reward video plug-in's component. A video is blank. Each status goes
// to the object given to setMovieRewardSrcObject as SendMessage("MovieRewardCallback", list), the
// list's first item being the status as an int: PREPARE_SUCCESS once that object is set; on
// playMovieReward START, then after PlaySeconds of game time (on a hidden kept object
// "Adfurikun") OK and CLOSE, then PREPARE_SUCCESS for the next video. Playing a video that is not
// ready reports FAILURE.
using System.Collections;
using UnityEngine;

public class AdfurikunMovieRewardUtility : MonoBehaviour
{
	public enum ADF_MovieStatus
	{
		PREPARE_SUCCESS,
		START,
		OK,
		CLOSE,
		FAILURE,
	}

	private const float PlaySeconds = 3f;

	private static PluginRunner runner;

	private GameObject srcObject;
	private bool isPrepared;

	public void setMovieRewardSrcObject( GameObject obj )
	{
		srcObject = obj;
		isPrepared = true;
		Report( ADF_MovieStatus.PREPARE_SUCCESS );
	}

	public bool isPreparedMovieReward()
	{
		return isPrepared;
	}

	public void playMovieReward()
	{
		if( !isPrepared )
		{
			Report( ADF_MovieStatus.FAILURE );
			return;
		}
		isPrepared = false;
		Debug.Log( "[Adfurikun] reward video playing" );
		Report( ADF_MovieStatus.START );
		if( runner == null )
		{
			runner = PluginRunner.Create( "Adfurikun" );
		}
		runner.StartCoroutine( Play() );
	}

	private IEnumerator Play()
	{
		yield return new WaitForSeconds( PlaySeconds );
		Debug.Log( "[Adfurikun] reward video watched" );
		Report( ADF_MovieStatus.OK );
		Report( ADF_MovieStatus.CLOSE );
		isPrepared = true;
		Report( ADF_MovieStatus.PREPARE_SUCCESS );
	}

	private void Report( ADF_MovieStatus status )
	{
		if( srcObject == null )
		{
			return;
		}
		ArrayList vars = new ArrayList();
		vars.Add( (int)status );
		srcObject.SendMessage( "MovieRewardCallback", vars );
	}
}
