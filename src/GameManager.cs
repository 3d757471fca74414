/*
 * Switches scenes behind a fade and recalculates timers when the app resumes. LoadLevel starts a
 * coroutine that disables the EventSystem, waits for Fader's blackout, loads the scene, disables
 * the new scene's EventSystem, waits for the fade-in, then re-enables input and runs the daily
 * reset check. OnApplicationPause reruns the catch-up of each timer singleton once SetInit(true)
 * has been called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/*
ゲームシーケンス
*/
public class GameManager : SingletonMonoBehaviour<GameManager>
{
	
	bool isFading;

	//初期化フラグ
	bool isInit;
	
	void Awake () {
		if( this != SingletonMonoBehaviour<GameManager>.Instance ) {
			Destroy( this );
			return;
		}
	}

	//フェードしながらシーンを切り替える
	public void LoadLevel(string scene, float interval)
	{
		StartCoroutine(TransScene(scene, interval));
	}

	private IEnumerator TransScene(string scene, float interval)
	{
		isFading = true;
		EventSystem eventSystem = FindObjectOfType<EventSystem>();
		eventSystem.enabled = false;

		Fader.instance.BlackOut(0.5f);
		// Polls Fader once a frame until it reports that the fade has ended.
		while( isFading )
		{
			isFading = Fader.instance.IsFading;
			yield return 0;
		}

		SceneManager.LoadScene(scene, LoadSceneMode.Single);
		// The first wait loop left this false, so it is set again to keep IsFading true and let
		// the second loop run.
		isFading = true;
		// The scene is loaded in the next frame; only then is its own EventSystem there.
		yield return 0;

		eventSystem = FindObjectOfType<EventSystem>();
		eventSystem.enabled = false;

		Fader.instance.BlackIn(0.5f);
		while( isFading )
		{
			isFading = Fader.instance.IsFading;
			yield return 0;
		}

		eventSystem = FindObjectOfType<EventSystem>();
		eventSystem.enabled = true;

		isFading = false;
		SingletonMonoBehaviour<GlobalParameter>.Instance.Hizukekoeta();
	}
	
	//フェーダーに任せてシーンを切り替える
	public void ToScene(string name)
	{
		Fader.instance.WhiteIn(name);
	}

	//復帰時に時間を再計算
	void OnApplicationPause(bool pauseStatus) 
	{
		if(pauseStatus){
		}
		else
		{
			// Recalculation waits for SetInit(true), which GlobalManager.InitData calls, and skips
			// any timer singleton that is absent.
			if( isInit == true ){ 

				if( SingletonMonoBehaviour<StaminaTime>.Instance != null )
				{
					SingletonMonoBehaviour<StaminaTime>.Instance.AwakeStaminaDefine();
				}
			
				if( SingletonMonoBehaviour<FeverTime>.Instance != null )
				{
					SingletonMonoBehaviour<FeverTime>.Instance.AwakeFeverDefine();
				}
			
				if( SingletonMonoBehaviour<AdfriTime>.Instance != null )
				{
					SingletonMonoBehaviour<AdfriTime>.Instance.AwakeAdfriDefine();	
				}
			
				if( SingletonMonoBehaviour<ConversationTime>.Instance != null )
				{
					SingletonMonoBehaviour<ConversationTime>.Instance.AwakeConversationDefine();	
				}
			}
		}
	}

	//アプリ終了
	void OnApplicationQuit()
	{
	}

	public  void		SetInit( bool bl) { isInit = bl; }
	
	/*フェードしてる？*/
	public bool IsFading()
	{
		return isFading;
	}

}
