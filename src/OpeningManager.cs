/*
 * Runs the opening as a step machine in Update. After a two-second wait a fish moves onto the
 * Uonoe object and the character plays an eating animation. A level-up effect and a white fade
 * then swap mCharA for mCharB. First-time players next see scrolling text over a colour-faded
 * backdrop. Finally the fish moves to mMoveEnd and the "main" level loads. Start resets shared
 * GlobalParameter state and builds the characters whose controllers Update drives.
 */
using UnityEngine;

public class OpeningManager : MonoBehaviour
{
	public bool mPointerDown;
	public GameObject mUonoe;
	public SakanaMove mSakanaMove;

	public GameObject mPlayerBack;
	public GameObject mMoveEnd;
	public GameObject mLvUpObj;
	public GameObject mMoveText;
	public GameObject mCharA;
	public GameObject mCharB;
	public GameObject mEetEfect;
	public GameObject mSkip;
	public GameObject mSkip2;
	public GameObject mSCTextObj;

	public UnityEngine.UI.Text mSCText;

	/// <summary>
	/// Steps run 0, 1, 2, 15, 3, 4, 5, 6, then either 7, 8, 9, 10 or straight to 10, and stop at
	/// 11, which no branch handles.
	/// </summary>
	public int mStep;

	public float stateTime;

	//Animation
	private GameObject mCharAnimeA;
	private GameObject mCharAnimeB;
	private AnimationController mPlayerAnimationControllerA;
	private AnimationController mPlayerAnimationControllerB;

	/// <summary>
	/// Time.time at the end of step 2; step 15 waits 0.5 seconds from it before the level-up.
	/// </summary>
	private float mToTime;

	/// <summary>
	/// Makes step 1 hide mCharAnimeA only once, on the first frame isTimeOver reports true.
	/// </summary>
	private bool mAnimeFlag;

	/// <summary>
	/// Set by pointerdown so step 10 does not load "main" again after a skip already did.
	/// </summary>
	private bool mOnSkip;
	private float FontMobeEnd;
	private float moveSpeed;

	// Use this for initialization
	void Start () {
	
		mPointerDown = false;
		SingletonMonoBehaviour<GlobalParameter>.Instance.PlayerInitPos = false;

		// Clears all 30 FoodObjData slots so no food from an earlier scene carries over.
		for(int i=0;i<30;i++)
		{
			if(SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i] != null)
			{
				SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i] = null;
			}
		}

		mStep = 0;

		stateTime = Time.time;

		mOnSkip = false;
		mAnimeFlag = false;
		// With mDaveDataFlag 0 mSkip2 replaces mSkip and pointerdown ignores taps, so the opening
		// cannot be skipped.
		if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mDaveDataFlag == 0)
		{
			mSkip.SetActive(false);
			mSkip2.SetActive(true);
		}
		else
		{
			mSkip.SetActive(true);
			mSkip2.SetActive(false);
		}

		// LoadCharSub must run before the first Update, since steps 1 and 2 use the objects and
		// controllers it stores.
		LoadCharUonoe();
		LoadCharSub();
		LoadCharMain();

		mCharA.SetActive(true);
		mCharB.SetActive(false);


		mSCText.text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(10001);

		SingletonMonoBehaviour<SoundManager>.Instance.PlayBgm(SoundManager.eBGMID.bgm_opening);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Nothing advances, not even a skip or the back key, while GameManager reports a fade.
		if(SingletonMonoBehaviour<GameManager>.Instance.IsFading() == true)
		{
			return;
		}

		if(mStep == 0)
		{
			if(Time.time - stateTime >= 2)
			{
				mStep = 1;

				mSakanaMove.StartMove(mUonoe.transform.localPosition.x,mUonoe.transform.localPosition.y);
			}
		}
		else if(mStep == 1)
		{
			// isTimeOver turns true after 1.2 of the move's 2 seconds, so mCharAnimeA vanishes
			// shortly before the fish arrives.
			if(mSakanaMove.isTimeOver() == true)
			{
				if(mAnimeFlag == false)
				{
					mAnimeFlag = true;
					mCharAnimeA.SetActive(false);
				}
			}

			if(mSakanaMove.GetMoveEnd() == false)
			{
				SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_eat);
				mUonoe.SetActive(false);
				mStep = 2;
				// Brings mCharAnimeA back for eating; mCharAnimeB, left active by LoadCharSub, is
				// hidden from here on.
				mCharAnimeA.SetActive(true);
				mCharAnimeB.SetActive(false);
				
				mPlayerAnimationControllerA.SetPlay("anm_chr101_a_02");
				mPlayerAnimationControllerB.SetPlay("anm_chr102_a_02");
				mEetEfect.SetActive(true);
				mEetEfect.GetComponent<AnimationController>().ToStart(1.0f);
			}
		}
		else if(mStep == 2)
		{
			if(mEetEfect.GetComponent<AnimationController>().isPlay == false)
			{
				mPlayerAnimationControllerA.SetPlay("anm_chr101_a_01");
				mPlayerAnimationControllerB.SetPlay("anm_chr102_a_01");
				mEetEfect.SetActive(false);
				mStep = 15;
				mToTime = Time.time;
			}
		}
		else if(mStep == 3)
		{

			mLvUpObj.SetActive(true);
			mLvUpObj.GetComponent<AnimationController>().ToStart(1.0f);
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.jingle_rankup);
			mStep = 4;
		}
		else if(mStep == 4)
		{
			// The swap to mCharB happens as the white fade starts, masking the change of
			// character.
			if(mLvUpObj.GetComponent<AnimationController>().isPlay == false)
			{
				mCharA.SetActive(false);
				mCharB.SetActive(true);
				SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.jingle_evolution);
				Fader.instance.WhiteIn(1.5f);
				mStep = 5;
			}
		}
		else if(mStep == 5)
		{
			mLvUpObj.SetActive(false);
			mStep = 6;
		}
		else if(mStep == 6)
		{
			if(Fader.instance.IsFading == false)
			{
				// First-time players (mDaveDataFlag 0) get the scrolling text; others go straight
				// to the final fish move.
				if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mDaveDataFlag == 0)
				{
					mPlayerBack.SetActive(true);
					mPlayerBack.GetComponent<ColorControl>().StartControl();
					mStep = 7;
				}
				else
				{
					mStep = 10;
					mSakanaMove.StartMove(mMoveEnd.transform.localPosition.x,mMoveEnd.transform.localPosition.y);
				}
			}
		}
		else if(mStep == 7)
		{
			if(mPlayerBack.GetComponent<ColorControl>().IsEnd() == false)
			{
				mMoveText.SetActive(true);
				RectTransform rt = mSCTextObj.GetComponent<RectTransform>();
				// The text starts at minus its height minus 200 and step 8 ends past plus its
				// height plus 200; with height 800 that is −1000 to 1000, about 1667 frames at the
				// base 1.2 per frame.
				rt.localPosition = new Vector3(rt.localPosition.x,(rt.sizeDelta.y) * - 1 - 200,rt.localPosition.z);

				FontMobeEnd = rt.sizeDelta.y + 200;

				mStep = 8;
			}
		}
		else if(mStep == 8)
		{
			// Moves 1.2 plus moveSpeed per frame, not per second.
			mSCTextObj.transform.localPosition = new Vector3(mSCTextObj.transform.localPosition.x,mSCTextObj.transform.localPosition.y + 1.2f + moveSpeed,0);

			if(mSCTextObj.transform.localPosition.y > FontMobeEnd)
			{
				mPlayerBack.GetComponent<ColorControl>().StartControlBack();
				mStep = 9;
			}
		}
		else if(mStep == 9)
		{
			if(mPlayerBack.GetComponent<ColorControl>().IsEnd() == false)
			{
				mPlayerBack.SetActive(false);
				mStep = 10;
				mSakanaMove.StartMove(mMoveEnd.transform.localPosition.x,mMoveEnd.transform.localPosition.y);

			}
		}
		else if(mStep == 10)
		{
			// As in step 1, false means the move has finished.
			if(mSakanaMove.GetMoveEnd() == false)
			{
				mStep = 11;
				// A skip has already loaded "main" in the pointer check below, so only an
				// unskipped run loads it here.
				if(mOnSkip == false)
				{
					if((mPointerDown == false))
					{
						SingletonMonoBehaviour<GameManager>.Instance.LoadLevel("main",0.5f);
					}
				}
			}
		}
		else if(mStep == 15)
		{
			if(Time.time - mToTime >= 0.5f)
			{
				mStep = 3;
			}
		}

		// Runs after the step logic; clearing the flag requests the load once per tap.
		if(mPointerDown == true)
		{
			SingletonMonoBehaviour<GameManager>.Instance.LoadLevel("main",0.5f);
			mPointerDown = false;
		}

		// GetKey stays true while held, so SetEndModal is called every such frame.
		if(Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
		{
			SingletonMonoBehaviour<GlobalManager>.Instance.SetEndModal();
		}
	}

	public void pointerdown()
	{
		if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mDaveDataFlag == 0)
		{
			return;
		}

		mPointerDown = true;
		mOnSkip = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
	}

	public void UpDownButoon(float speed)
	{
		moveSpeed = speed;
	}

	/// <summary>
	/// Builds chr101_a under mCharA, scaled by the first SakanaParam entry's sakanaSaize, and adds
	/// two AnimationControllers to its root, one per child Animator (chr101_a, chr102_a).
	/// </summary>
	public void LoadCharSub()
	{
		int size = SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[0].sakanaSaize;
		GameObject character = (GameObject)Instantiate(Resources.Load("char/chr101_a/character"));
		character.transform.localPosition = new Vector3(0,0,-1);
		character.transform.transform.localScale = new Vector3(size,size,size);
		// SetParent with false keeps the local position and scale above relative to mCharA.
		character.transform.SetParent(mCharA.transform,false);

		mCharAnimeA= character.transform.Find("chr101_a").gameObject;
		mCharAnimeB = character.transform.Find("chr102_a").gameObject;
		
		mCharAnimeA.SetActive(true);
		mCharAnimeB.SetActive(true);

		mPlayerAnimationControllerA = character.AddComponent<AnimationController>();
		mPlayerAnimationControllerA.Init(character.transform.Find("chr101_a").GetComponent<Animator>());

		mPlayerAnimationControllerB = character.AddComponent<AnimationController>();
		mPlayerAnimationControllerB.Init(character.transform.Find("chr102_a").GetComponent<Animator>());
	}


	public void LoadCharMain()
	{
		int size = SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[0].sakanaSaize;
		GameObject character = (GameObject)Instantiate(Resources.Load("char/chr001_a/character"));
		character.transform.localPosition = new Vector3(0,0,-1);
		character.transform.transform.localScale = new Vector3(size,size,size);
		character.transform.SetParent(mCharB.transform,false);
	}

	/// <summary>
	/// Builds chr100_a under mUonoe at a fixed scale of 16; mUonoe is hidden when the fish eats it
	/// in step 1.
	/// </summary>
	public void LoadCharUonoe()
	{
		int size = 16;
		GameObject character = (GameObject)Instantiate(Resources.Load("char/chr100_a/character"));
		character.transform.localPosition = new Vector3(-20,-5,-1);
		character.transform.transform.localScale = new Vector3(size,size,size);
		character.transform.SetParent(mUonoe.transform,false);
	}
}
