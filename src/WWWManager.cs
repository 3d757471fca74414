/*
 * Sends HTTP requests with Unity's WWW inside coroutines, each bounded by a realtime timeout. The
 * authentication fetch stores a flag in GlobalParameter and then sets isSucceed. The word fetch
 * wraps the returned JSON array so the parser can read it, then passes the words to
 * GlobalParameter.SaveNetData. ConnectPost sends an attribute and a message as a JSON array and
 * does not act on the response. All public calls return at once when the device has no network.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using P31RestKit;

public class WWWManager : SingletonMonoBehaviour<WWWManager> {
	private const string URLAmazonS3 = "https://config.example/v1/game_Authentication.json.txt";
	private const string URLBase = "https://api.example/";
	/// <summary>
	/// Measured with realtimeSinceStartup, so time scaling does not stretch the timeout.
	/// </summary>
	public  float timeOut = 10;  // タイムアウト時間.
	private	bool _isSucceed;

	//サーバーへの報告の属性（言葉の属性と区別する。200は課金の報告）
	public static class eAPIID
	{
		public const int UONOE_DATARIO = 201;
	}

	void Awake () { 
		if( this != SingletonMonoBehaviour<WWWManager>.Instance ){
			Destroy(this);
			return; 
		}
	}

	/// <summary>
	/// True means the attempt has finished, not that it succeeded; it is also set when offline, on
	/// error and on timeout.
	/// </summary>
	public bool isSucceed{
		get{ return _isSucceed; }
	}

	public void ConnectAuthenticationGet(){
		//	WWW通信
		_isSucceed = false;
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			_isSucceed = true;
			return;
		}
		StartCoroutine(AuthenticationGet(URLAmazonS3));
	}

	private IEnumerator AuthenticationGet(string url){
		//	WWW通信
		Dictionary<string, string> headers = new Dictionary< string, string >();
		headers.Add("Content-Type","application/xml");
		WWW www = new WWW (url, null, headers);

		float endTime = Time.realtimeSinceStartup + timeOut;
		
		// Yields each frame until the request is done or the deadline passes; on timeout isDone
		// stays false and the response is skipped.
		while ( Time.realtimeSinceStartup < endTime  ) {
			if ( www.isDone ) break;
			yield return 0;
		}
		
		// タイムアウト.
		if (www.isDone) {
			if (www.error == null ) {
				Debug.Log("www.text \n"+www.text + "\n");
				Resource.Authentication[] app = null;
				JsonParamBase.parce_basic (out app, www.text,"game_Authentication");
				// Only the first parsed entry is used.
				if (app != null){
					Debug.Log (app[0].version + string.Empty);
					Debug.Log (app[0].Authentication_flag + string.Empty);
					SingletonMonoBehaviour<GlobalParameter>.Instance.Authentication =  app[0].Authentication_flag ;
				}
			} else {
				Debug.Log("www.error \n"+www.error + "\n") ;
			}
		
		}   
		_isSucceed = true;
	}

	public void ConnectGet(int num){

		if (Application.internetReachability == NetworkReachability.NotReachable) {
			//  ネット使いません
			return;
		}
		StartCoroutine(Get("v1/words?q=" , num ));

	}

	public void ConnectPost(int no , string mes){

		if (Application.internetReachability == NetworkReachability.NotReachable) {
			//  ネット使いません
			return;
		}
		StartCoroutine(Post("v1/words", no , mes ));

	}

	private IEnumerator Get(string url , int num ){
		Dictionary<string, string> headers = new Dictionary< string, string >();
		headers.Add("x-api-key","YOUR_API_KEY"); 
		// The number is appended to the query; for example, 3 gives v1/words?q=3 after the base
		// address.
		string curl = URLBase + url + num;


		WWW www = new WWW (curl, null, headers);

		
		float endTime = Time.realtimeSinceStartup + timeOut;

		while ( Time.realtimeSinceStartup < endTime  ) {
			if ( www.isDone ) break;
			yield return 0;
		}
		
		// タイムアウト.
		if (www.isDone) {
			if (www.error == null  ){
				Resource.ChatWord[] Word = null;

				// The raw array is wrapped in an object under Word with an entry key, because
				// parce_basic is given that root name.
				JsonParamBase.parce_basic (out Word, "{\"Word\":{\"entry\":" +www.text+",\"num_results\":3}}","Word");
				if(Word != null){

					SingletonMonoBehaviour<GlobalParameter>.Instance.SaveNetData(Word);
				}
			} else {

				Debug.Log("www.error "+ www.error );
			}
		} 
		// Dispose runs whether or not the request finished.
		www.Dispose();
	}

	private IEnumerator Post(string url, int no , string mes  ){

		Dictionary<string, string> headers = new Dictionary< string, string >();
		headers.Add("Content-Type","application/json");
		headers.Add("Accept","application/json");
		headers.Add("x-api-key","YOUR_API_KEY");
		
		// The report goes through JsonMapper (which writes only an array or an object) so quotes
		// and escapes in the message stay valid JSON.
		var jsonText  = JsonMapper.ToJson(new[] { new Dictionary<string, object> { { "attr", no }, { "word", mes } } });
		
		// A non-null body makes WWW send a POST.
		byte[] postBytes = System.Text.Encoding.UTF8.GetBytes(jsonText);  
		
		Debug.Log("jsonText [ "+jsonText+" ] ");
		
		WWW www = new WWW (URLBase + url, postBytes, headers);
		
		float endTime = Time.realtimeSinceStartup + timeOut;
		
		while ( Time.realtimeSinceStartup < endTime  ) {
			if ( www.isDone ) break;
			yield return 0;
		}
		if (www.isDone && www.error == null  ) {
		}
		www.Dispose();
	
	}
}
