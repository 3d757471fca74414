/*
 * OnClick plays the OK sound and latches Input true; GetInput reports it, and nothing here resets
 * it.
 */
using UnityEngine;


public class Uiendmodal : MonoBehaviour {
	private bool Input;

	void Update ()
	{
	
	}

	public bool GetInput()
	{
		return Input;
	}
	
	public void OnClick()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
		Input = true;
	}
}
