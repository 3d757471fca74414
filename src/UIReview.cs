/*
 * Runs a review-request modal and then an optional point-reward modal as a state machine that the
 * caller advances by calling UpDate each frame. Each open or close starts a Tween scale on the
 * modal's window child, and the next state waits for GetEndTween. The choice is written to the
 * player's mtoReviewCount and saved. Only the yes choice leads to the reward modal, which credits
 * revue_get_point. Init must run before use and again to rerun the flow, because no state returns
 * to OpenModal.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIReview
{
    const int REVIEWCOUNT = 3;
    const int REVIEWCOUNT_END = 10;

    public enum eReview
    {
        OpenModal,
        OpenModalWait,
        ModalInput,
        CloaseModal,
        CloaseModalWait,
        OpenPointGet,
        InputPointGet,
        ClosePointGet,
    }
    /// <summary>
    /// Current step; each UpDate call acts on exactly one step.
    /// </summary>
    eReview mReview;

    GameObject mReviewModal;
    GameObject mGetPointModal;

    /// <summary>
    /// Time of the yes press; the reward modal waits until at least 0.5 seconds after it.
    /// </summary>
    float mToTime;

    int mGetPointFlag;// 0:評価前 1:評価済


    public void Init(GameObject sg, GameObject gm)
    {
        mReviewModal = sg;
        mReview = eReview.OpenModal;
        mGetPointModal = gm;
        mGetPointFlag = 0;
        mToTime = 0;
    }

    //     1:成功
    //    -1:失敗
    public int UpDate(int input, int input2)
    {
        // input is the review button index (0 yes, 1 no, 2 later, anything else no action) and
        // input2 is any value but -1 on the reward modal. ret stays -1 unless the close wait ends
        // with no reward or the reward modal has closed.
        int ret = -1;
    
        if (mReview == eReview.OpenModal)
        {
            // レビューモーダル起動処理
            mReviewModal.SetActive(true);
            mReviewModal.transform.Find("window/Detail/text").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(33);
            mReviewModal.transform.Find("window/Infext").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(36);
            mReviewModal.transform.Find("window").GetComponent<Tween>().Scale(true);                        
            mReview = eReview.OpenModalWait;
        }
        else if (mReview == eReview.OpenModalWait)
        {
            // レビューモーダルオープン ウェイト
            if (mReviewModal.transform.Find("window").GetComponent<Tween>().GetEndTween())
            {
                mReview = eReview.ModalInput;
            }
        }
        else if (mReview == eReview.ModalInput)
        {
            // インプット待ち
            if (input == 0)
            {
                // はいボタン
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.lanrimex.uonoe");
                // Yes sets mtoReviewCount to REVIEWCOUNT_END and flags the reward, recording the
                // time for the 0.5-second delay.
                mReview = eReview.CloaseModal;
                SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mtoReviewCount = REVIEWCOUNT_END;
                mToTime = Time.time;
                mGetPointFlag = 1;
            }
            else if (input == 1 || (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape)))
            {
                // いいえボタン
                SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mtoReviewCount = REVIEWCOUNT_END;
                // No also accepts the Escape key on Android, which is how the back button arrives
                // there, and sets GlobalManager's inputBack.
                SingletonMonoBehaviour<GlobalManager>.Instance.inputBack = true;
                mReview = eReview.CloaseModal;
            }
            else if (input == 2)
            {
                // 保留
                SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mtoReviewCount = REVIEWCOUNT;
                // Later sets the count to REVIEWCOUNT rather than REVIEWCOUNT_END, and like no it
                // skips the reward.
                mReview = eReview.CloaseModal;

            }
        }
        else if (mReview == eReview.CloaseModal)
        {
            // レビューモーダルクローズ処理
            mReviewModal.transform.Find("window").GetComponent<Tween>().Scale(false);
            mReview = eReview.CloaseModalWait;
        }
        else if (mReview == eReview.CloaseModalWait)
        {
            // レビューモーダルクローズ ウェイト
            if (mReviewModal.transform.Find("window").GetComponent<Tween>().GetEndTween())
            {
                // With the reward pending, the state moves on only once 0.5 seconds have passed
                // since the yes press; until then this branch repeats on each call, saving and
                // hiding the review modal each time.
                if (mGetPointFlag == 1)
                {
                    if (Time.time - mToTime >= 0.5f)
                    {
                        mReview = eReview.OpenPointGet;
                        mGetPointModal.SetActive(true);
                        MakeGetPointModal();
                        mGetPointModal.transform.Find("window").GetComponent<Tween>().Scale(true);                        
                    }
                }else{
                    // Without the reward the flow ends here and stays in this state, so later
                    // calls keep returning 1.
                    ret = 1;
                }
                SingletonMonoBehaviour<GlobalParameter>.Instance.Player.SaveAllSaveData();
                mReviewModal.SetActive(false);
            }
        }
        else if (mReview == eReview.OpenPointGet)
        {
            // ポイントゲットモーダルオープン ウェイト
            if (mGetPointModal.transform.Find("window").GetComponent<Tween>().GetEndTween())
            {
                mReview = eReview.InputPointGet;
            }
        }
        else if (mReview == eReview.InputPointGet)
        {
            // ポイントゲットインプット

            if (input2 != -1)
            {
                // Any input2 other than -1 closes the reward modal.
                mReview = eReview.ClosePointGet;
                mGetPointModal.transform.Find("window").GetComponent<Tween>().Scale(false);
            }
        }else if(mReview == eReview.ClosePointGet)
        {
            // ポイントゲットモーダルクローズ ウェイト
            if (mGetPointModal.transform.Find("window").GetComponent<Tween>().GetEndTween())
            {
                mGetPointModal.SetActive(false);
                ret = 1;
            }
        }
        return (ret);
    }


    /// <summary>
    /// Fills the reward modal's texts, then credits the reward. Both totals are read before
    /// AddPoint runs, so with 100 points and a reward of 50, growthB shows 100 and growthA 150. The
    /// parentheses in the A line add the two values before the message text is appended.
    /// </summary>
    public void MakeGetPointModal()
    {
        string str = string.Empty;

        // 上段文言
        str = (SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(43)).Replace("<point>", string.Empty + SingletonMonoBehaviour<GlobalResource>.Instance.SpecifiedValue.revue_get_point);
        mGetPointModal.transform.Find("window/textwin/growth/text").GetComponent<Text>().text = str;

        // B文言
        // 直前の増減レポートからポイントを変更
        str = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetUonoePoint() + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(4);
        mGetPointModal.transform.Find("window/growthB/text").GetComponent<Text>().text = str;

        // A文言
        // 直前のポイント＋増減レポートの数
        str = (SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetUonoePoint() + SingletonMonoBehaviour<GlobalResource>.Instance.SpecifiedValue.revue_get_point) + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(4);
        mGetPointModal.transform.Find("window/growthA/text").GetComponent<Text>().text = str;

        SingletonMonoBehaviour<GlobalParameter>.Instance.Player.AddPoint(SingletonMonoBehaviour<GlobalResource>.Instance.SpecifiedValue.revue_get_point, true);
    }
}
