/*
 * Holds a list index, an event number and a position, with no behavior.
 */
using UnityEngine;

public class FoodObj {
	public int mListID;
	public int mEventNo;
	public Vector3 mVPos;

}
