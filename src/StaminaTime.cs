/*
 * Runs a stamina meter that gains points over time up to maxStaminaValue, with one point per
 * recoveryTimePerStamina seconds. Start loads the saved state, credits the time spent away through
 * AwakeStaminaDefine, and then starts a countdown that lowers restStaminaTime once per second.
 * Each frame, Update writes the current values and time to PlayerPrefs and turns an expired
 * countdown into one point. spendStamina deducts points only when enough are available.
 */
using UnityEngine;
using P31RestKit;

public class StaminaTime : SingletonMonoBehaviour<StaminaTime> {

	public int	recoveryTimePerStamina;	
	public int	maxStaminaValue;		
	public int	nowStaminaValue;		
	public int	restStaminaTime = 0;	
	public int	spendStaminaValue = 1;	
	
	void Awake () { 
		if( this != SingletonMonoBehaviour<StaminaTime>.Instance ){
			Destroy(this);
			return; 
		}
	}

	void Start() {

		AwakeStaminaDefine();
		StaminaDecrease();
	}
	
	void Update() {
		updateData();
		updateStamina();
	}
	
	/// <summary>
	/// Invoke reschedules this method every second, so the countdown follows real seconds rather
	/// than frames.
	/// </summary>
	void StaminaDecrease(){
		
		restStaminaTime--;
		Invoke("StaminaDecrease", 1f);
	}	
	
	void updateStamina() {
		// At full stamina the countdown is held at a whole interval, so the first point after
		// spending takes the full recovery time.
		if(nowStaminaValue == maxStaminaValue){
			restStaminaTime = recoveryTimePerStamina;
			return;
		}

		// Also below 0: Start's first tick can take a timer that the catch-up left at 0 to -1.
		if(restStaminaTime <= 0){
			nowStaminaValue ++;
			restStaminaTime = recoveryTimePerStamina;
			return;
		}
	}
	
	//データを常に上書き保存
	void updateData(){

		System.DateTime now = System.DateTime.Now;
		
		// The time is saved as text, and AwakeStaminaDefine reads it back with DateTime.Parse.
		PlayerPrefs.SetString("lasttimeTo",now.ToString());
		PlayerPrefs.SetInt("StaminaV", nowStaminaValue);
		PlayerPrefs.SetInt("restS", restStaminaTime);
	}
	
	//	コンポーネントから呼び出す用　値はinspectorから設定
	public void staminacomponent(){
		spendStamina(spendStaminaValue);
		
	}
	
	//	体力が残っているか判定用
	public bool spendStamina(int spendStaminaValue){
		bool answer = false;
		// A shortfall returns false and leaves stamina as it is; spending exactly the amount held
		// leaves zero.
		if(nowStaminaValue < spendStaminaValue){
			return answer;
		} else {
			nowStaminaValue -= spendStaminaValue;
			answer = true;
			return answer;
		}
	}

	public void AwakeStaminaDefine(){
		nowStaminaValue = PlayerPrefs.GetInt("StaminaV", maxStaminaValue);
		restStaminaTime = PlayerPrefs.GetInt("restS", recoveryTimePerStamina);
		// With no saved time the default is now, so elapsed time is zero.
		string storedTime = PlayerPrefs.GetString("lasttimeTo", System.DateTime.Now.ToString());
		System.DateTime lastTime = System.DateTime.Parse(storedTime);
		System.TimeSpan timeDifference = System.DateTime.Now - lastTime;
		
		int elapsedSeconds = (int)timeDifference.TotalSeconds;
		// This counts whole intervals only, so the partly run countdown is ignored in this check.
		int countprop = elapsedSeconds / recoveryTimePerStamina;
		if(countprop + nowStaminaValue >= maxStaminaValue){
			nowStaminaValue = maxStaminaValue;
		} else {
			// Example with interval 300, max 5, stamina 2, rest 100, away 500 s and
			// spendStaminaValue 1: the first point arrives after 100 s, the loop adds one more at
			// 400 s and leaves rest 200, so stamina ends at 4.
			if(restStaminaTime - elapsedSeconds <= 0){
				nowStaminaValue += spendStaminaValue;
				elapsedSeconds -= restStaminaTime;
				while(true) {
					if(elapsedSeconds <= 0){
						// Away exactly the remaining time: the point has just come, and a whole interval is left.
						restStaminaTime = recoveryTimePerStamina;
						break;
					}
					elapsedSeconds -= recoveryTimePerStamina;
					if(elapsedSeconds > 0){
						nowStaminaValue += spendStaminaValue;
					} else {
						restStaminaTime = elapsedSeconds * -1;
						break;
					}
					if(nowStaminaValue >= maxStaminaValue){
						break;
					}
				}
				
			} else {
				// Fewer seconds passed than remained, so no point is earned; for example, rest 200
				// and 50 s away give sub 50 and rest 150.
				int sub = elapsedSeconds % recoveryTimePerStamina;
				if(restStaminaTime >= sub){
					restStaminaTime = restStaminaTime - sub;
				} else {
					restStaminaTime = recoveryTimePerStamina  + restStaminaTime - sub;
				}
			}
			
			// The loop adds spendStaminaValue per step, so stamina can pass the maximum and is
			// capped here.
			if(maxStaminaValue < nowStaminaValue){
				nowStaminaValue = maxStaminaValue;
			}
		}
	}

	public void recoverMax(){
		nowStaminaValue = maxStaminaValue;
		restStaminaTime = recoveryTimePerStamina;
	}
}
