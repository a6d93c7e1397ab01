/*
 * Grows the ring's local x scale to 8 on start. When the Player enters it, it plays the coin
 * sound, then either shows the parking spot (pointEnd) or counts the ring (point) and turns on the
 * next numbered ring in the current level's hurdle set. Either way the ring then hides itself.
 */
using UnityEngine;

public class rings_collect : MonoBehaviour {

	bool once;
	GameObject nextRing;
 

	void Start () {

			iTween.ScaleTo(gameObject, iTween.Hash("x", 8.0f, "time", 0.8f, "islocal", true, "easetype", iTween.EaseType.linear));

	}




 
	void OnTriggerEnter (Collider other) {
		if (other.tag == "Player") {
 
			if (this.gameObject.tag == "pointEnd") {
 
 
				GameObject.Find ("CoinSound").GetComponent<AudioSource> ().Play ();
				play.playScript.parkingPoint.transform.Find ("Parking").gameObject.SetActive (true);
				this.gameObject.SetActive (false);
 
 
			} else if (this.gameObject.tag == "point") {

				GameManager.Instance.rings_collected++;
				GameObject.Find ("CoinSound").GetComponent<AudioSource> ().Play ();
				// The count has already been increased, so the third pickup looks for Point (3)
				// under the hurdle set at index levelConditions minus one.
				if (play.playScript.levels_hurdles[PlayerPrefs.GetInt("levelConditions")-1].transform.Find ("Point (" + GameManager.Instance.rings_collected + ")")) {
					nextRing = play.playScript.levels_hurdles[PlayerPrefs.GetInt("levelConditions")-1].transform.Find ("Point (" + GameManager.Instance.rings_collected + ")").gameObject;
				}  else {
					nextRing = null;
				}

				// If no ring has that name, nextRing stays null and nothing more is shown.
				if (nextRing) {
					nextRing.SetActive (true);
				}
				
				this.gameObject.SetActive(false);
 
			}
		}
	}

	void FalseIt () {
		this.gameObject.SetActive (false);
	}
}
