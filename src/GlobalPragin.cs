/*
 * Persistent singleton with no behavior of its own: duplicates destroy their GameObject.
 */
using UnityEngine;

/*
特殊処理を入れる異端児
*/
public class GlobalPragin : SingletonMonoBehaviour<GlobalPragin> 
{
	void Awake () 
	{
		if( this != SingletonMonoBehaviour<GlobalPragin>.Instance ) 
		{
			Destroy ( gameObject );
			Destroy ( this );
			return;
		}
		DontDestroyOnLoad( gameObject );
	}
}
