/*
 * Swings the object's local y rotation between 90 and -90 degrees, one second per swing, from
 * start until eight seconds later. Each tween's oncomplete calls the other direction.
 */
using UnityEngine;

public class SideCylinder : MonoBehaviour {

	bool stopIt;


	public void Start () {

		// Start is public, so clearing the flag here lets a later call start the swing again after
		// it has stopped.
		stopIt = false;
		Forward ();
		
		Invoke ("StopIt", 8.0f);

	}
	


	void Update () {
		
	}





	void Forward () {
		if (!stopIt) {
			iTween.RotateTo (gameObject, iTween.Hash ("y", 90.0f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "Backward", "oncompletetarget", gameObject));
		}
	}
	void Backward () {

		if (!stopIt) {
			iTween.RotateTo(gameObject, iTween.Hash("y", -90.0f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "Forward", "oncompletetarget", gameObject));
		}
	}

	void StopIt () {
		stopIt = true;
	}




}
