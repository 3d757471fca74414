/*
 * Wraps an Animator so callers can switch states by name without restarting the state already
 * playing, and can poll whether an animation started with ToStart is still running.
 */
using UnityEngine;

/// <summary>
/// AnimatorControllerを管理するクラス
/// </summary>
public class AnimationController : MonoBehaviour {
	//Animator
	//-------------------------------------
	public Animator mAnimator;
	/// <summary>
	/// Set by ToStart and cleared by Update once the current layer-0 state reaches normalizedTime
	/// 1.0.
	/// </summary>
	private bool isWork = false;
	/// <summary>
	/// Hash of the last state passed to Play; SetPlay returns early when the same name is asked for
	/// again, so repeated calls do not restart it.
	/// </summary>
	private int nowAnimeNo = -1;

	public void ToStart(float speed)
	{
		mAnimator.speed = speed;
		isWork = true;
	}

	public void Init(Animator anime){
		// 最初のアニメーションを設定
		mAnimator = anime;
	}

	public void SetPlay(string name){
		// アニメーション番号を世紀用
		int sendAnimeNo = Animator.StringToHash(name);
		
		if (nowAnimeNo == sendAnimeNo) {
			return;
		}
		
		nowAnimeNo = sendAnimeNo;
		mAnimator.Play(sendAnimeNo);
	}

	// アニメーションが終了か
	public bool isPlay
	{
		get {
			return isWork;
		}
	}

	public void Update()
	{
		//Animatorにより再生されていなかったら終わり
		if (!isWork)
		{
			return;
		}

		//アニメが再生されているか
		if (mAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f) {
			isWork = true;
		} else {
			isWork = false;
		}
	}
}
