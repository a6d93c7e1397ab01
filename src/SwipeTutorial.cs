/*
 * Slides the object between local x -0.3 and -2.45, one second per leg, and deactivates it after
 * six seconds. Each leg checks activeSelf before starting, so deactivation ends the loop.
 */
using UnityEngine;

public class SwipeTutorial : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		Right ();
		Invoke ("FalseThis", 6.0f);
	}
	
	void Right () {
		if (this.gameObject.activeSelf) {
			iTween.MoveTo (this.gameObject, iTween.Hash ("x", -0.3f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
			// The one-second delay matches the tween time, so the next leg begins as this one
			// ends.
			Invoke ("Left", 1.0f);
		}
	}
	void Left () {
		if (this.gameObject.activeSelf) {
			iTween.MoveTo (this.gameObject, iTween.Hash ("x", -2.45f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
			Invoke ("Right", 1.0f);
		}
	}
	void FalseThis () {
		this.gameObject.SetActive (false);
	}


}
