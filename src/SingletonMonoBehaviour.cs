/*
 * Gives each MonoBehaviour subclass a static Instance that finds and caches the first scene object
 * of type T.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour
	where T : MonoBehaviour
{
	private static T instance;	

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (T)FindObjectOfType(typeof(T));
				
				if (instance == null)
				{
					Debug.LogError(typeof(T) + "is nothing");
				}
			}
			
			return instance;
		}
	}
}
