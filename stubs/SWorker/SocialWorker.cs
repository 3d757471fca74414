// Stand-in for the SocialWorker plug-in (posting to LINE and Twitter through the phone's apps).
// No phone apps are here: it prints the post, its text and image path, and calls back Success at
// once. SocialWorkerResult, the plug-in's result enum, is the game's copy in
// src/SWorker/SocialWorkerResult.cs.
using System;
using UnityEngine;

namespace SWorker
{
	public static class SocialWorker
	{
		public static void PostLine( string message, string imagePath, Action<SocialWorkerResult> onResult )
		{
			Post( "LINE", message, imagePath, onResult );
		}

		public static void PostTwitter( string message, string imagePath, Action<SocialWorkerResult> onResult )
		{
			Post( "Twitter", message, imagePath, onResult );
		}

		private static void Post( string app, string message, string imagePath, Action<SocialWorkerResult> onResult )
		{
			Debug.Log( "[SocialWorker] " + app + " post: " + message + " [image: " + imagePath + "]" );
			if( onResult != null ) onResult( SocialWorkerResult.Success );
		}
	}
}
