/*
 * Plays the splash fade, then loads the global prefabs and starts initialization. It moves to the
 * "title" scene once the wait time has passed, onInit is set and WWWManager reports success.
 */
using UnityEngine;
using System.Collections;

using LitJson;

public class SplashManager : MonoBehaviour
{	
	public GameObject mfard;
	public float mWaitingTimeMax = 5f;
	private float mWaitingTime;
	private bool onInit;

	public enum eSplashManagerID
	{
		FadeIn,
		Waiting,
		FadeOut
	};
	
	eSplashManagerID mSplashManagerID;	
	
	// Use this for initialization
	void Start () 
	{
		mSplashManagerID = eSplashManagerID.FadeIn;	
		mfard.GetComponent<ColorControl>().StartControl();	
	}
	
	/// <summary>
	/// The prefabs are instantiated before their singleton Instances are used. The coroutine
	/// reaches yield break inside the StartCoroutine call, so onInit is already true by the next
	/// Update.
	/// </summary>
	private IEnumerator OnLood()
    {
		LoadPrefab("AppC");
		LoadPrefab("GlobalPragint");	
		LoadPrefab("GlobalManager");

		SingletonMonoBehaviour<GlobalManager>.Instance.InitData();	
		SingletonMonoBehaviour<WWWManager>.Instance.ConnectAuthenticationGet();
		SingletonMonoBehaviour<SoundManager>.Instance.InitData();	
		
		onInit = true;

        yield break;
    }	
	
	// Update is called once per frame
	void Update () 
	{	
		switch (mSplashManagerID)
		{
		case eSplashManagerID.FadeIn:
			
			if(mfard.GetComponent<ColorControl>().IsEnd() == false)
			{					
				StartCoroutine(OnLood() );
				mSplashManagerID = eSplashManagerID.Waiting;					
			}
			
			break;
			
		case eSplashManagerID.Waiting:
			
			if((Time.time - mWaitingTime >= mWaitingTimeMax) && onInit == true && SingletonMonoBehaviour<WWWManager>.Instance.isSucceed == true)
			{	
 			  mSplashManagerID = eSplashManagerID.FadeOut;
                    
               SingletonMonoBehaviour<GameManager>.Instance.LoadLevel("title",1f);
              
			}
			
			break;
		
		default:
			break;
		}
	}

	void LoadPrefab(string pname)
	{
		GameObject res = Resources.Load<GameObject>("Prefabs/"+pname);
        
		GameObject prefab = GameObject.Instantiate (res);
		
		// Drops the "(Clone)" suffix Unity adds to instantiated objects.
		prefab.name = res.name;
	}
}
