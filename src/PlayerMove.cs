/*
 * Drives a UI character through an idle cycle and several scripted moves, facing it left or right
 * through the sign of mDirection's x scale. In the Main state, Update bobs it up and down, and
 * after a random wait it walks for 15 seconds to a random point; the LvUp state skips that and
 * pulses the scale instead. StartFoodMove, StartLvUpMove and StartStorMove set OnFoodFlag, which
 * halts the walk and the idle loop, then tween to a target and set IsEndFood. Callers poll
 * GetIsEndFood and call SetIsEndFood to clear it. Init must run first because it stores the
 * default scale that the pulse returns to.
 */
using UnityEngine;
using System.Collections;

public class PlayerMove : MonoBehaviour
{
    const int ScaleAnimeContMAX = 20;

    /// <summary>
    /// Easing for every position tween here; its value at the normalized time 0..1 scales the full
    /// start-to-target distance.
    /// </summary>
    public AnimationCurve animCurve = AnimationCurve.Linear(0, 0, 1, 1);
    public RectTransform mDirection;
    float duration = 15;

    Vector3 inPosition;

    /// <summary>
    /// Frames to idle before the next random walk; Init and MoveMainLoop reroll it to 100..579,
    /// since the int Random.Range excludes its upper bound.
    /// </summary>
    int mWaitMaxCount = 30;
    /// <summary>
    /// Bob frames between direction changes; the check comes before the increment, so after the
    /// first flip the bob turns every 31 frames.
    /// </summary>
    int mWaitingCountMax = 30;
    float mFoodDuration = 0.25f;

    /// <summary>
    /// Number given to StartFoodMove, or -1 for none; while it is set, MoveMainLoop does nothing
    /// until SetIsEndFood resets it.
    /// </summary>
    int mFoodEndNo = -1;
    float mImageScale = 1.0f;

    public float mScaleDuration = 0.1f;
    public AnimationCurve animScale = AnimationCurve.Linear(0, 0, 1, 1);

    public enum ePlayerMoveID
    {
        Main,
        LvUp,
    }
    ePlayerMoveID mPlayerMoveID;

    public void Init()
    {
        mWaitMaxCount = Random.Range(0, 480) + 100;
        mScaleAnimeCont = 0;
        mPlayerMoveID = ePlayerMoveID.Main;
        mDefultScale = transform.localScale;
    }

    public void InitDirection()
    {
        mDirection.localScale = new Vector3(1.0f, 1.0f, 1);
    }

    /// <summary>
    /// Keeps the current facing: a negative x scale stays negative, so a mirrored image is resized
    /// without turning it around.
    /// </summary>
    public void SetImageScale(float size)
    {
        mImageScale = size;
        if (mDirection.localScale.x >= 0)
        {
            mDirection.localScale = new Vector3(mImageScale, mImageScale, 1);
        }
        else
        {
            mDirection.localScale = new Vector3(-mImageScale, mImageScale, 1);
        }
    }


    int mWaitCount = 0;
    bool mMoveFlag = false;
    bool mWaitAnimeFlag = false;
    int mWaitingCount = 0;

    /// <summary>
    /// Set during every scripted move; Move, MoveMainLoop and StartFoodMove all test it, so setting
    /// it also stops a walk partway.
    /// </summary>
    bool OnFoodFlag = false;
    bool OnLvUpFlag = false;
    Vector3 mFoodPosition;
    /// <summary>
    /// Set when a scripted move reaches its target, and stays true until a caller passes false to
    /// SetIsEndFood.
    /// </summary>
    bool IsEndFood = false;

    float Storduration = 3f;

    Vector3 mDefultScale;
    int mScaleAnimeCont;
    bool isEndScaleAnim;


    public void StartMove()
    {
        mWaitCount = 0;

        // Int Random.Range excludes the upper bound, so the target is x in -210..209 and y in
        // -250..249.
        int x = Random.Range(0, 420) - 210;
        int y = Random.Range(0, 500) - 250;

        inPosition = new Vector3(x, y, 0);
        // A target to the left gives a positive x scale and one to the right a negative one; every
        // scripted move uses the same rule.
        if (inPosition.x < transform.localPosition.x)
        {
            mDirection.localScale = new Vector3(mImageScale, mImageScale, 1);
        }
        else
        {
            mDirection.localScale = new Vector3(-mImageScale, mImageScale, 1);
        }
        StartCoroutine(Move());
    }

    /// <summary>
    /// true enters LvUp, which stops the idle loop in Update, and starts the pulse. false leaves
    /// LvUp and snaps the scale back at once; LvUpLoop finishes its current half-pulse before it
    /// sees the flag.
    /// </summary>
    public void SetParamUpFlag(bool bl)
    {
        if (bl)
        {
            isEndScaleAnim = true;
            mScaleAnimeCont = 0;
            mPlayerMoveID = ePlayerMoveID.LvUp;
            StartCoroutine(LvUpLoop());
        }
        else
        {
            isEndScaleAnim = false;
            mPlayerMoveID = ePlayerMoveID.Main;
            transform.localScale = mDefultScale;
        }
    }

    void Update()
    {
        switch (mPlayerMoveID)
        {
            case ePlayerMoveID.Main:
                MoveMainLoop();
                break;

            case ePlayerMoveID.LvUp:
                break;
        }
    }
    void MoveMainLoop()
    {
        if (OnFoodFlag || OnLvUpFlag || mFoodEndNo != -1)
        {
            return;
        }

        if (mMoveFlag == false)
        {
            // Example: with mWaitMaxCount 100, the walk starts on the frame after mWaitCount
            // passes 100, and mMoveFlag keeps this branch off until Move ends.
            if (mWaitCount > mWaitMaxCount)
            {
                mWaitMaxCount = Random.Range(0, 480) + 100;
                mMoveFlag = true;
                StartMove();
            }
            else
            {
                if (mWaitingCount > mWaitingCountMax)
                {
                    mWaitingCount = 0;
                    mWaitAnimeFlag = !mWaitAnimeFlag;
                }
                mWaitingCount++;

                // Each idle frame moves 0.1 units, so one half of the bob covers about 3.1 units.
                Vector3 pos = transform.localPosition;
                if (mWaitAnimeFlag)
                {
                    pos.y -= 0.1f;
                }
                else
                {
                    pos.y += 0.1f;
                }
                transform.localPosition = pos;
            }
            mWaitCount++;
        }
    }

    IEnumerator Move()
    {
        float startTime = Time.time;
        Vector3 startPos = transform.localPosition;
        Vector3 moveDistance = inPosition - startPos;

        while (Time.time - startTime < duration)
        {
            transform.localPosition = startPos + moveDistance * animCurve.Evaluate((Time.time - startTime) / duration);

            // Tested after the position update, so an interrupted walk stops where it is and skips
            // the snap to the target below.
            if (OnFoodFlag || OnLvUpFlag)
            {
                break;
            }
            yield return 0;
        }
        if (OnFoodFlag || OnLvUpFlag)
        {
            mMoveFlag = false;
        }
        else
        {
            transform.localPosition = startPos + moveDistance;
            mMoveFlag = false;
        }
    }

    public void StartFoodMove(int no, float x, float y)
    {
        if (OnFoodFlag || OnLvUpFlag)
        {
            return;
        }
        // Holding a number keeps MoveMainLoop from restarting the idle cycle until SetIsEndFood is
        // called.
        mFoodEndNo = no;

        OnFoodFlag = true;
        mFoodPosition = new Vector3(x, y, 0);
        if (mFoodPosition.x < transform.localPosition.x)
        {
            mDirection.localScale = new Vector3(mImageScale, mImageScale, 1);
        }
        else
        {
            mDirection.localScale = new Vector3(-mImageScale, mImageScale, 1);
        }
        // Passing true keeps the facing set above after arrival; the tween lasts mFoodDuration,
        // 0.25 seconds.
        StartCoroutine(FoodMove(true));
    }

    /// <summary>
    /// Unlike StartFoodMove, this has no guard against a move already running. Only x is compared,
    /// after truncation to int, so a character already at that x finishes at once even if y
    /// differs.
    /// </summary>
    public void StartLvUpMove(int x,int y)
    {
        OnFoodFlag = true;
        int posx = (int)transform.localPosition.x;
        if (posx == x)
        {
            OnFoodFlag = false;
            IsEndFood = true;
        }else{
            mFoodPosition = new Vector3(x, y, 0);
            if (mFoodPosition.x < transform.localPosition.x)
            {
                mDirection.localScale = new Vector3(mImageScale, mImageScale, 1);
            }
            else
            {
                mDirection.localScale = new Vector3(-mImageScale, mImageScale, 1);
            }
            // Passing false turns the character to a positive x scale once it arrives, 0.7 seconds
            // later.
            StartCoroutine(LvUpMove(false));
        }        
    }

    IEnumerator LvUpMove(bool bl)
    {
        float LvUpMoveNum = 0.7f;
        float startTime = Time.time;
        Vector3 startPos = transform.localPosition;
        Vector3 moveDistance = mFoodPosition - startPos;
        
        while (Time.time - startTime < LvUpMoveNum)
        {
            transform.localPosition = startPos + moveDistance * animCurve.Evaluate((Time.time - startTime) / LvUpMoveNum);
            yield return 0;
        }
        transform.localPosition = startPos + moveDistance;
        if (bl == false)
        { 
            mDirection.localScale = new Vector3(mImageScale, mImageScale, 1);
        }
        IsEndFood = true;
        OnFoodFlag = false;
    }

    IEnumerator FoodMove(bool bl)
    {
        float startTime = Time.time;
        Vector3 startPos = transform.localPosition;
        Vector3 moveDistance = mFoodPosition - startPos;
        while (Time.time - startTime < mFoodDuration)
        {
            transform.localPosition = startPos + moveDistance * animCurve.Evaluate((Time.time - startTime) / mFoodDuration);
            yield return 0;
        }
        transform.localPosition = startPos + moveDistance;
        if (bl == false)
        {
            mDirection.localScale = new Vector3(mImageScale, mImageScale, 1);
        }
        IsEndFood = true;
        OnFoodFlag = false;
    }

    public void StartStorMove( float x, float y)
    {
        // No guard and no facing reset after arrival here; the tween runs for Storduration, 3
        // seconds.
        OnFoodFlag = true;
        mFoodPosition = new Vector3(x, y, 0);
        if (mFoodPosition.x < transform.localPosition.x)
        {
            mDirection.localScale = new Vector3(mImageScale, mImageScale, 1);
        }
        else
        {
            mDirection.localScale = new Vector3(-mImageScale, mImageScale, 1);
        }
        StartCoroutine(StorMove());
    }

    IEnumerator StorMove()
    {
        float startTime = Time.time;
        Vector3 startPos = transform.localPosition;
        Vector3 moveDistance = mFoodPosition - startPos;
        while (Time.time - startTime < Storduration)
        {
            transform.localPosition = startPos + moveDistance * animCurve.Evaluate((Time.time - startTime) / Storduration);
            yield return 0;
        }
        transform.localPosition = startPos + moveDistance;
        OnFoodFlag = false;
        IsEndFood = true;
    }

    public bool GetOnFoodFlag()
    {
        return OnFoodFlag;
    }
    public bool GetIsEndFood()
    {
        return IsEndFood;
    }
    /// <summary>
    /// Also resets mFoodEndNo to -1, so either value releases MoveMainLoop once OnFoodFlag and
    /// OnLvUpFlag are false.
    /// </summary>
    public void SetIsEndFood(bool bl)
    {
        IsEndFood = bl;
        mFoodEndNo = -1;
    }

    public int GetFoodEndNo()
    {
        return mFoodEndNo;
    }

    public void ImageRaycastTarget(bool bl)
    {
    }
    public Vector3 GetPos()
    {
        return transform.localPosition;
    }

    public bool GetOnLvUpFlag()
    {
        return OnLvUpFlag;
    }

    public void SetOnLvUpFlag(bool bl)
    {
        OnLvUpFlag = bl;
    }

    /// <summary>
    /// Alternates between 1.2 times the default scale and the default, one mScaleDuration tween per
    /// half, with mScaleAnimeCont choosing the target; a default of 1 gives 1 to 1.2 and back.
    /// isEndScaleAnim is read only between halves.
    /// </summary>
    public IEnumerator LvUpLoop()
    {
        Vector3 scale;
        while (isEndScaleAnim)
        {
            
            float lvupTime = mScaleDuration;
            float startTime = Time.time;
            Vector3 startScale = transform.localScale;
            if (mScaleAnimeCont == 0)
            {
                scale = new Vector3(mDefultScale.x * 1.2f, mDefultScale.y * 1.2f, 1);
            }
            else
            {
                scale = mDefultScale;
            }
            Vector3 moveDistance = scale - startScale;

            while (Time.time - startTime < lvupTime)
            {
                transform.localScale = startScale + moveDistance * animScale.Evaluate((Time.time - startTime) / lvupTime);
                yield return 0;
            }
            transform.localScale = startScale + moveDistance;

            yield return 0;
            mScaleAnimeCont++;
            mScaleAnimeCont %= 2;
        }
        transform.localScale = mDefultScale;
    }

}
