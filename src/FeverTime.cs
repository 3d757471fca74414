/*
 * Keeps a fever point count that refills by one point per recovery period and carries over between
 * runs. Start restores the count and timer from PlayerPrefs and credits the time passed since the
 * last saved timestamp, then FeverDecrease lowers the timer once a second. Each frame, Update
 * saves the count, timer and current time, then either grants a point when the timer runs out or
 * holds the timer full at the cap. spendFever removes points, and GameManager reruns
 * AwakeFeverDefine when the app resumes.
 */
using UnityEngine;
using System;

/*
フィーバータイム
*/
public class FeverTime : SingletonMonoBehaviour<FeverTime> 
{
	//回数系
	public int nowFeverValue;
	//回復時間
	public int recoveryTimePerFever = 3600;
	//上限
	public int maxFeverValue = 1;
	
	//次回復までの残り時間
	public int restFeverTime = 3600;
	
	//消費数
	public int spendFeverValue = 1;
	
	void Awake () {
		if( this != SingletonMonoBehaviour<FeverTime>.Instance ) {
			Destroy( this );
			return;
		}
	}

	void Start()
	{	
		AwakeFeverDefine();	
		FeverDecrease();
	}
	
	/*フィーバーのUpdate*/
	void Update () 
	{
		updateData();
		updateFever();
	}
	
	/*
	フィーバーのデクリメント
	*/
	private void FeverDecrease()
	{
		restFeverTime--;
		// Reschedules itself one second later, so the single call from Start keeps the timer
		// falling by one each second.
		Invoke("FeverDecrease",1);
	}
	
	/*フィーバーの更新*/
	private void updateFever()
	{
		if( nowFeverValue == maxFeverValue )
		{
			// At the cap the timer is held at a full period, so counting starts again from full
			// once a point is spent.
			restFeverTime = recoveryTimePerFever;
			return;
		}
		// Also below 0: Start's first tick can take a timer that the catch-up left at 0 to -1.
		if( restFeverTime <= 0 )
		{
			nowFeverValue ++;
			restFeverTime = recoveryTimePerFever;
			return;
		}
	}
	
	/*データ更新*/
	private void updateData()
	{
		DateTime aNow = DateTime.Now;	
	
		// This timestamp, written every frame, is what AwakeFeverDefine measures elapsed time
		// from.
		PlayerPrefs.SetString("Feverlasttime",aNow.ToString());

		PlayerPrefs.SetInt("FeverNSV",nowFeverValue);
		PlayerPrefs.SetInt("FeverRST",restFeverTime);
	}
	
	public void staminacomponent(){
		spendFever(spendFeverValue);
	}
	
	/*フィーバーの消費*/
	public bool spendFever( int spendFeverValue  )
	{
		bool spent = false;
		if( nowFeverValue < spendFeverValue )
		{
			return spent;	
		}
		
		nowFeverValue -= spendFeverValue;
		spent = true;
		return spent;
	}

	/*フィーバーの計算*/
	public void AwakeFeverDefine()
	{
		//int保存データ
		nowFeverValue = PlayerPrefs.GetInt("FeverNSV",nowFeverValue);
		restFeverTime = PlayerPrefs.GetInt("FeverRST",recoveryTimePerFever);
		//最終起動日時
		string bebetubi = PlayerPrefs.GetString("Feverlasttime",DateTime.Now.ToString());
		// With no saved time the default is now, so a first run sees zero elapsed seconds.
		DateTime betubi = DateTime.Parse(bebetubi);
		TimeSpan timeDifference = DateTime.Now - betubi;
		
		//秒換算
		int elapsedSeconds = (int)timeDifference.TotalSeconds;
		//回復数
		int count_re = elapsedSeconds / recoveryTimePerFever;

		//回復数と今のを足した後の数が、最大値を超えてたら
		if( (count_re + nowFeverValue ) >= maxFeverValue )
		{
			nowFeverValue = maxFeverValue;
			return;
		}
		
		// Example with a 3600 period: a timer of 1000 and 5000 seconds away gives one point with
		// 4000 left, a second point with 400 left, and a new timer of 3200.
		if( restFeverTime  - elapsedSeconds <= 0)
		{	
			nowFeverValue += spendFeverValue;
			
			//経過時間 - 残り時間
			elapsedSeconds -= restFeverTime;
			
			for(;;)
			{
				if( elapsedSeconds <= 0 )
				{
					// Away exactly the remaining time: the point has just come, and a whole period is left.
					restFeverTime = recoveryTimePerFever;
					break;
				}
			
				elapsedSeconds -= recoveryTimePerFever;
				if( elapsedSeconds > 0)
				{
					nowFeverValue += spendFeverValue;
				}
				else
				{
					restFeverTime = elapsedSeconds * -1;
					break;
				}
				
				if( nowFeverValue >= maxFeverValue )
				{
					break;
				}
			}		
		}
		else
		{	
			int loss = elapsedSeconds % recoveryTimePerFever;
			//残り時間が、消費時間より多いかどうか
			if( restFeverTime >= loss )
			{
				restFeverTime -= loss;
			}
			else
			{
				restFeverTime = recoveryTimePerFever + restFeverTime - loss;
			}
		}	
		
		//オーバーチェック
		if( maxFeverValue  < nowFeverValue )
		{
			nowFeverValue = maxFeverValue;		
		}
	}
	
	/*フィーバ−を最低値にするぜ*/
	public void recoverMin()
	{
		//今の数を0に
		nowFeverValue = 0;
		//時間をセットしてあげてくれ
		restFeverTime = recoveryTimePerFever;
	}

}
