using UnityEngine;
using LitJson;

/// <summary>
/// Every static entry point here is empty and returns without doing anything.
/// </summary>
public class AppTizer{

	public static void _sendConversionWithStartPage(string url){
	}

	public static void _apptizerLtvInit(){
	}

	public static void _sendLtv(int cvpointId){
	}
}
