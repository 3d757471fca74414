/*
 * Plays the Animator state named by animename as soon as the object wakes.
 */
using UnityEngine;

public class CharAnimationController : MonoBehaviour
{
	public string animename = string.Empty;

	void Awake(){

		Animator animator = GetComponent<Animator>();
		int animeNo = Animator.StringToHash(animename);
		animator.Play(animeNo);
	}
}
