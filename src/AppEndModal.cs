/*
 * Runs a quit-confirmation modal as a per-frame state machine. Init scales it in, and once the
 * tween ends the Main state acts on the last button number: 0 quits the application, 1 scales it
 * out and then deactivates the object. getWork reports true from Init until that close finishes.
 */
using UnityEngine;

public class AppEndModal : MonoBehaviour {
	// tween 初期 終了
	public Tween mTween;
	
	bool isWork = false;

	public enum eAppEndModalID
	{
		None=-1,
		OpenModal,
		OpenModalWait,
		OpenCloseModal,
		OpenCloseModalWait,
		Main,
	};
	eAppEndModalID mAppEndModalID;

	public void Init()
	{
		Input = -1;
		// 表示
		mTween.Scale(true);
		mAppEndModalID = eAppEndModalID.OpenModalWait;
		isWork = true;
	}

	int Input = -1;
	void Update(){
		if (mAppEndModalID == eAppEndModalID.OpenModal) {
			mAppEndModalID = eAppEndModalID.OpenModalWait;
		}else if(mAppEndModalID == eAppEndModalID.OpenModalWait){
			if(mTween.GetEndTween()){
				mAppEndModalID = eAppEndModalID.Main;
			}
		}else if(mAppEndModalID == eAppEndModalID.Main){
			if(Input == 0){
				// アプリ終了
				Application.Quit();
			}else if(Input == 1){
				// モーダルを戻す
				mTween.Scale(false);
				mAppEndModalID = eAppEndModalID.OpenCloseModalWait;
			}
		}else if (mAppEndModalID == eAppEndModalID.OpenCloseModalWait) {
			if(mTween.GetEndTween()){
				isWork = false;
				mAppEndModalID = eAppEndModalID.OpenCloseModal;
				gameObject.SetActive(false);
			}
		}

		// Clearing here makes a press count for one frame only, so a press made while a tween is
		// still running is dropped.
		Input = -1;
	}

	// ボタンから
	public void pointerdown(int no){
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe (SoundManager.eSEID.se_ok);
		Input = no;
	}

	public bool getWork(){
		return isWork;
	}
}
