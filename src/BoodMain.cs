/*
 * Types a message into a UI Text one character per frame and passes color tags through, so partly
 * typed colored text still renders. StartMessag resets state and draws the first character, Update
 * adds one more each frame while typing is active, and EndMessag shows the whole buffer at once.
 * The page-next marker is hidden while typing and shown when it ends. IsMessag reports whether
 * typing is still going.
 */
using UnityEngine;

public class BoodMain : MonoBehaviour {
	// Use this for initialization
	//-------------------------------------------
	private string mMesBuf = string.Empty;
	private string mMesDraw = string.Empty;
	public UnityEngine.UI.Text mDrawTextOnj;
	public GameObject mPagenext;
	// 待機アニメーション用
	private int mWaitingCount = 0;
	public int mWaitingCountMax;
	public int mMessagIndex = 0; 
	private bool mWorkMessag = false;
	private string mColorCode;
	private string mMesTenp;
	private bool mColorFlag;

	// メッセージスタート
	public void StartMessag(string mes)
	{
		mMesDraw = string.Empty;
		mMesBuf  = mes;
		mPagenext.SetActive (false);
		mWorkMessag = true;
		mMessagIndex = 0;
		mWaitingCount = 0;
		mColorFlag = false;
		SetText();
	}
	public void EndMessag(){
		mPagenext.SetActive (true);
		mWorkMessag = false;
		mMesDraw = mMesBuf;
		mDrawTextOnj.text = mMesDraw;
	}

	// Update is called once per frame
	void Update () {
		if (!mWorkMessag) {
			return;
		}
		
		// 表示しているキャラクタの
		mWaitingCount = 0;
		SetText ();
		
		// ウェイトアニメーション用
		mWaitingCount++;
	}
	
	public void SetText(){
		// 終端まで行っているか
		if (mMessagIndex + 1 <= mMesBuf.Length) {

			// On an opening "<c" tag, copies the whole tag up to '>' into mColorCode and saves the
			// text drawn so far in mMesTenp, so later characters go inside one color span.
			if(mMesBuf[mMessagIndex] == '<' && mMesBuf[mMessagIndex + 1] == 'c'){
				mColorCode = string.Empty;
				while(true)
				{
					mColorCode += mMesBuf[mMessagIndex];
					mMessagIndex++;
					if(mMesBuf[mMessagIndex - 1] == '>')
						break;
				}
				mColorFlag = true;
				mMesTenp = mMesDraw;
			}else if(mMesBuf[mMessagIndex] == '<' && mMesBuf[mMessagIndex + 1] == '/')
			{
				while(true)
				{
					mMessagIndex ++;
					if(mMesBuf[mMessagIndex - 1] == '>')
						break;
				}
				mColorFlag = false;
				mMesDraw = mMesTenp + mColorCode + "</color>";
			}
			// 色文字用文字
			if(mColorFlag)
			{
				mColorCode += mMesBuf[mMessagIndex];
				mMesDraw = mMesTenp + mColorCode + "</color>";
			}
			else
			{
				// 書き足しているとき
				if(mMessagIndex + 1 <= mMesBuf.Length)
				{
					mMesDraw += mMesBuf[mMessagIndex];
				}
			}
		} 
		mMessagIndex ++ ;

		
		// 表示メッセージによる解釈
		mDrawTextOnj.text = mMesDraw;
		
		// Typing ends once the index passes the buffer end, and the marker then appears.
		if( mMessagIndex >= mMesBuf.Length){
			mWorkMessag = false;
			mPagenext.SetActive (true);
		}
	}

	// メッセージウィンドウが終了しているか
	public bool IsMessag(){
		return mWorkMessag;
	}
}
