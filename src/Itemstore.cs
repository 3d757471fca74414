using UnityEngine;

/// <summary>
/// Every handler here is empty, so calls to this component have no effect.
/// </summary>
public class Itemstore : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}

	public void FinishedSetupAppC(bool b){
	}

	public void PushParameter(string str){
	}
}
