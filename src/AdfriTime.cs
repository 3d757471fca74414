using UnityEngine;

//アドリフトリ一定時間回復用クラス
public class AdfriTime : SingletonMonoBehaviour<AdfriTime> {
	
	//システムの回復時間を管理
	public int recoveryTimePerAdfri   = 3600;		//スタミナの回復時間
	//システムのマックス値
	public int maxAdfriValue   = 1;		//スタミナのマックス回復値
	/// <summary>
	/// Loaded from PlayerPrefs in Start; the value here is the first-run default.
	/// </summary>
	public int nowAdfriValue   = 1;			//現在ある値
	public int restAdfriTime    = 3600;				//ある値の時間
	// 消費アドリフト値
	public int spendAdfriValue = 1;
	
	/// <summary>
	/// A second instance removes only this component, not its GameObject.
	/// </summary>
	void Awake()
	{
		//最初のインスタンス
		if (this != SingletonMonoBehaviour<AdfriTime>.Instance)
		{
			Destroy(this);
			return;
		}
	}
	
	// Use this for initialization
	void Start () {
		//ゲーム起動してから１回実行
		AwakeAdfriDefine();
		// Offline recovery runs before the per-second countdown starts.
		AdfriDecrease();
		
	}
	
	// Update is called once per frame
	void Update () {
		// Saved every frame, so the stored last-seen time is current whenever the game closes.
		updateData();
		updateAdfri();
	}
	
	
	//１秒毎にスタミナを減らす
	void AdfriDecrease () {
		
		//スタミナを現在ある値を減らす
		restAdfriTime--;
		
		// Reschedules itself, so restAdfriTime falls by one per second regardless of frame rate.
		Invoke ("AdfriDecrease", 1f);
	}
	
	//スタミナのマックス値と現在の値を合体する
	void updateAdfri () {
		
		//現在のスタミナが最大値に達していたら回復タイムをマックスの状態で固定
		if(nowAdfriValue == maxAdfriValue)
		{
			 // At max the timer is held at a full period, so the first point after spending takes
			 // a whole period.
			 restAdfriTime = recoveryTimePerAdfri;
			return ;
		}
		//回復時間を越えたら１回復する
		if(restAdfriTime <= 0)
		{
			// Also below 0: Start's first tick can take a timer that the catch-up left at 0 to -1.
			nowAdfriValue++;
			restAdfriTime = recoveryTimePerAdfri;
			return ;
		}
		
	}
	
	//PlayerPrefsに保存する
	void updateData () {
		System.DateTime time = System.DateTime.Now;
		PlayerPrefs.SetString("Adfrilasttime", time.ToString());
		PlayerPrefs.SetInt("AdfriNSV",nowAdfriValue);
		PlayerPrefs.SetInt("AdfriRST",restAdfriTime);
	}

	// スタミナの消費を管理する
	public void staminacomponent(){
		spendAdfri (spendAdfriValue);
	}

	//スタミナの消費計算
	public bool spendAdfri (int spendAdfriValue) {
		
	
		bool judge = false;
		//現在のスタミナが消費値より多かったら
		if(nowAdfriValue < spendAdfriValue)
		{
			// A short balance is refused and left unchanged.
			return judge;
		}
		//スタミナの消費
		nowAdfriValue -= spendAdfriValue;
		judge = true;
		return judge;
	}

	//ゲームを最初に起動したときに１回実行
	//今回のスタミナ定義
	public void AwakeAdfriDefine() {
		//スタミナを画面を閉じていた場合現在のスタミナを取得する
		nowAdfriValue = PlayerPrefs.GetInt("AdfriNSV", nowAdfriValue);
		//スタミナを画面を閉じていた場合の残り時間の取得を計算して実施
		restAdfriTime = PlayerPrefs.GetInt("AdfriRST", recoveryTimePerAdfri);
		//現在の時刻から画面を閉じていた時刻を引くことで経過時間を求める。
		string storedTime = PlayerPrefs.GetString("Adfrilasttime", System.DateTime.Now.ToString());
		// The time is stored with DateTime.ToString and read back with DateTime.Parse, both in the
		// current culture. Each recovered step adds spendAdfriValue points.
		System.DateTime lasttime  = System.DateTime.Parse(storedTime);
		System.TimeSpan timeDifference = System.DateTime.Now - lasttime;
		// 何秒回復するか計算
		int spendtime = (int)timeDifference.TotalSeconds;
		//複利なみに回復値を計算
		int computerValue = spendtime / recoveryTimePerAdfri;
		
		// 回復値がスタミナの最大値を超え 場合はスタミナの最大値を上回るので停止する
		if(computerValue + nowAdfriValue >= maxAdfriValue)
		{
			// When the whole periods elapsed are enough to reach max, the value is capped and
			// restAdfriTime keeps its saved value.
			nowAdfriValue = maxAdfriValue;
			return;
		}
		
		//残り時間がマイナスになる場合は回復時間を計算に計上したスタミナの値回復した値を引き算で求める
		if(restAdfriTime - spendtime <= 0)
		{
			nowAdfriValue += spendAdfriValue;
			spendtime -= restAdfriTime;
			while(true)
			{
				//経過時間がなくなるまで続けます
				if(spendtime <= 0)
				{
					// Away exactly the remaining time: the point has just come, and a whole period is left.
					restAdfriTime = recoveryTimePerAdfri;
					break;
				}
				// 経過時間を初期化
				spendtime -= recoveryTimePerAdfri;
				if(spendtime > 0)
				{
					// 回復値を更新する
					nowAdfriValue += spendAdfriValue;
				}
				else {
					restAdfriTime = spendtime * -1;
					break;
				}
				
				//最大スタミナを引いたら処理を終了
				if( nowAdfriValue >= maxAdfriValue)
					break;
			}
		}
		else {
			//~割り算した時の余りの時間を残り時間から引く
			int remainderTime = spendtime % recoveryTimePerAdfri;
			// Away for less than the remaining time, so the timer just drops. For example, rest
			// 100 and 30 s away gives 70.
			if(restAdfriTime >= remainderTime)
			{
				restAdfriTime -= remainderTime;
			}
			else {
				restAdfriTime = recoveryTimePerAdfri + restAdfriTime - remainderTime;
			}
		}
		
		//スタミナが最大量を上回った時に最大にする
		if(maxAdfriValue < nowAdfriValue)
		{
			nowAdfriValue = maxAdfriValue;
		}
	}
	/// <summary>
	/// Fills to max and resets the timer, whatever the current value.
	/// </summary>
	public void recoverMin() {
		nowAdfriValue = maxAdfriValue;
		restAdfriTime = recoveryTimePerAdfri;
	}
}
