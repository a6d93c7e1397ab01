/*
 * Stretches the object to local y scale 1.95 over one second, then moves it back and forth between
 * two local x/z points, one second per leg, until eight seconds after start. Each tween's
 * oncomplete names the next method, which keeps the loop going.
 */
using UnityEngine;

public class ScaleRod2 : MonoBehaviour {

	bool stopIt;



	void Start () {

			iTween.ScaleTo(gameObject, iTween.Hash("y", 1.95f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "Forward", "oncompletetarget", gameObject));

		Invoke ("StopIt", 8.0f);



	}
	


	void Update () {
		
	}





	void Forward () {
		// The flag is checked only before a leg starts, so a leg already moving when StopIt fires
		// still runs to its end.
		if (!stopIt) {
			iTween.MoveTo (gameObject, iTween.Hash ("x", 8.313f, "z", 15.084f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "Backward", "oncompletetarget", gameObject));
		}
	}
	void Backward () {

		if (!stopIt) {
			iTween.MoveTo(gameObject, iTween.Hash("x", 6.430f, "z", 14.910f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "Forward", "oncompletetarget", gameObject));
		}
	}

	void StopIt () {
		stopIt = true;
	}




}
