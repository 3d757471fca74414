using UnityEngine;

//会話回数一定時間回復用クラス
public class ConversationTime : SingletonMonoBehaviour<ConversationTime> {
	
	//システムの回復時間を管理
	public int recoveryTimePerConversation   = 120;		//スタミナの回復時間
	//システムのマックス値
	public int maxConversationValue   = 5;		//スタミナのマックス回復値
	/// <summary>
	/// Loaded from PlayerPrefs in Start; the value here is the first-run default.
	/// </summary>
	public int nowConversationValue   = 5;			//現在ある値
	public int restConversationTime    = 120;				//ある値の時間
	// 消費会話値
	public int spendConversationValue = 1;
	
	/// <summary>
	/// A second instance removes only this component, not its GameObject.
	/// </summary>
	void Awake()
	{
		//最初のインスタンス
		if (this != SingletonMonoBehaviour<ConversationTime>.Instance)
		{
			Destroy(this);
			return;
		}
	}
	
	// Use this for initialization
	void Start () {
		//ゲーム起動してから１回実行
		AwakeConversationDefine();
		ConversationDecrease();
		
	}
	
	// Update is called once per frame
	void Update () {
		// Saved every frame, so the stored last-seen time is current whenever the game closes.
		updateData();
		updateConversation();
	}
	
	
	//１秒毎にスタミナを減らす
	void ConversationDecrease () {
		
		//スタミナを現在ある値を減らす
		restConversationTime--;
		
		// Reschedules itself, so restConversationTime falls by one per second from Start onward.
		Invoke ("ConversationDecrease", 1f);
	}
	
	//スタミナのマックス値と現在の値を合体する
	void updateConversation () {
		
		//現在のスタミナが最大値に達していたら回復タイムをマックスの状態で固定
		if(nowConversationValue == maxConversationValue)
		{
			// At max the timer is held at a full period, so the first recovery after use takes a
			// whole period.
			restConversationTime = recoveryTimePerConversation;
			return ;
		}
		//回復時間を越えたら１回復する
		if(restConversationTime <= 0)
		{
			// Also below 0: Start's first tick can take a timer that the catch-up left at 0 to -1.
			nowConversationValue++;
			restConversationTime = recoveryTimePerConversation;
			return ;
		}
		
	}
	
	//PlayerPrefsに保存する
	void updateData () {
		System.DateTime time = System.DateTime.Now;
		PlayerPrefs.SetString("Conversationlasttime", time.ToString());
		PlayerPrefs.SetInt("ConversationNSV",nowConversationValue);
		PlayerPrefs.SetInt("ConversationRST",restConversationTime);
	}
	
	//ゲームを最初に起動したときに１回実行
	//今回のスタミナ定義
	public void AwakeConversationDefine() {
		//スタミナを画面を閉じていた場合現在のスタミナを取得する
		nowConversationValue = PlayerPrefs.GetInt("ConversationNSV", nowConversationValue);
		//スタミナを画面を閉じていた場合の残り時間の取得を計算して実施
		restConversationTime = PlayerPrefs.GetInt("ConversationRST", recoveryTimePerConversation);
		//現在の時刻から画面を閉じていた時刻を引くことで経過時間を求める。
		string storedTime = PlayerPrefs.GetString("Conversationlasttime", System.DateTime.Now.ToString());
		// Example with a period of 120, rest 50, value 1, max 5 and 300 s away: points come at 50,
		// 170 and 290 s, giving 4, and the new rest is 110.
		System.DateTime lasttime  = System.DateTime.Parse(storedTime);
		System.TimeSpan timeDifference = System.DateTime.Now - lasttime;
		// 何秒回復するか計算
		int spendtime = (int)timeDifference.TotalSeconds;
		//複利なみに回復値を計算
		int computerValue = spendtime / recoveryTimePerConversation;
		
		// 回復値がスタミナの最大値を超え 場合はスタミナの最大値を上回るので停止する
		if(computerValue + nowConversationValue >= maxConversationValue)
		{
			// When the whole periods elapsed reach max, the value is capped and the saved rest
			// time is kept.
			nowConversationValue = maxConversationValue;
			return;
		}
		
		//残り時間がマイナスになる場合は回復時間を計算に計上したスタミナの値回復した値を引き算で求める
		if(restConversationTime - spendtime <= 0)
		{
			// Each recovered step adds spendConversationValue, not a fixed 1.
			nowConversationValue += spendConversationValue;
			spendtime -= restConversationTime;
			while(true)
			{
				//経過時間がなくなるまで続けます
				if(spendtime <= 0)
				{
					// Away exactly the remaining time: the point has just come, and a whole period is left.
					restConversationTime = recoveryTimePerConversation;
					break;
				}
				// 経過時間を初期化
				spendtime -= recoveryTimePerConversation;
				if(spendtime > 0)
				{
					// 回復値を更新する
					nowConversationValue += spendConversationValue;
				}
				else {
					// Overshoot past the last full period becomes the time left until the next
					// point.
					restConversationTime = spendtime * -1;
					break;
				}
				
				//最大スタミナを引いたら処理を終了
				if( nowConversationValue >= maxConversationValue)
					break;
			}
		}
		else {
			//~割り算した時の余りの時間を残り時間から引く
			int remainderTime = spendtime % recoveryTimePerConversation;
			// Away for less than the remaining time, so the timer just drops. For example, rest
			// 100 and 30 s away gives 70.
			if(restConversationTime >= remainderTime)
			{
				restConversationTime -= remainderTime;
			}
			else {
				restConversationTime = recoveryTimePerConversation + restConversationTime - remainderTime;
			}
		}
		
		//スタミナが最大量を上回った時に最大にする
		if(maxConversationValue < nowConversationValue)
		{
			nowConversationValue = maxConversationValue;
		}
	}
}
