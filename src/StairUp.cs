/*
 * Raises the object by a quarter unit over half a second each time it enters a trigger tagged
 * Stair.
 */
using UnityEngine;

public class StairUp : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
 

	void OnTriggerEnter (Collider c) {
		Debug.Log ("Other " + c.gameObject.name);
		if (c.gameObject.tag == "Stair" ) {

			// The target comes from the current local y, so several stair triggers in a row add
			// up.
			iTween.MoveTo (this.gameObject, iTween.Hash ("y", this.transform.localPosition.y + 0.25f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		}
	}
}
