/*
 * Counts the level timer down and shows it as MM:SS. When it reaches zero during play, it sets
 * game over, hides the controls and slides the game-over screen in. Once that slide ends it shows
 * an ad and freezes time and audio. The other methods handle pausing, respawning, sound, horn,
 * switching between steering wheel and left/right buttons, and Assign10Seconds, which resumes play
 * with 60 seconds. Shared state lives in GameManager.Instance flags and the play.playScript scene
 * references.
 */
using UnityEngine;

public class tk2dcam : MonoBehaviour {

	public tk2dTextMesh timer;



	public GameObject arm;

	public GameObject errorImg;

	/// <summary>
	/// Seconds left. Update lowers it while the level runs and Assign10Seconds resets it to 60.
	/// </summary>
	public float count = 200.0f;

	[SerializeField] string rewarded_ad = "YOUR_UNITY_ADS_GAME_ID";

	bool forArmUp;



	void Start () {
		timer = GameObject.Find ("Timer").GetComponent<tk2dTextMesh> ();


	}
	
	// Update is called once per frame
	void Update () {






		// Setting gameOver inside the branch makes this fire once per run-out. It is held off
		// while the game is paused or the level is complete.
		if (count <= 0 && !GameManager.Instance.pause && !GameManager.Instance.levelComplete && play.playScript.levelStarted && !GameManager.Instance.gameOver ) {
			GameManager.Instance.gameOver = true;
			play.playScript.HideControlles ();
			// When the slide finishes, iTween calls unityAdd on this object.
			iTween.MoveTo(GameObject.Find ("game_over_screen"), iTween.Hash ("y", 0.0f, "time", 1.0f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "unityAdd", "oncompletetarget", this.gameObject));


			if (play.playScript.m_camera.activeSelf) {
				play.playScript.mainPlayer.GetComponent<Rigidbody> ().isKinematic = true;
			}
		}










		// Stops at zero.
		if (play.playScript.levelStarted && count > 0) {
			// Max clamps at zero. For example, count 0.01 with a 0.02 frame gives 0, so the check
			// above sees exactly zero and no negative time is shown.
			count = Mathf.Max (count - Time.deltaTime, 0);


			// For example, count 125.7 gives minutes 2 and seconds 5, shown as 02:05.
			float minutes = Mathf.FloorToInt (count / 60f);
			float seconds = Mathf.FloorToInt (count % 60f);

			timer.text = string.Format ("{0:00}:{1:00}", minutes, seconds);

		}



	}

	private void unityAdd () {
		TsAdsManager.ShowUnityAd ();
		// Invoke counts scaled time, so stuck can be scheduled only because timeScale is still
		// above zero here.
		Invoke ("stuck", 0.1f);
	}

	void stuck () {
		// Time and audio stay frozen until Assign10Seconds restores them.
		Time.timeScale = 0;
		AudioListener.pause = true;
	}


	void pause_game () {
		

		if ( !GameManager.Instance.gameOver && !GameManager.Instance.levelComplete) {
			GameManager.Instance.pause = true;
			if (play.playScript.m_camera.activeSelf) {
				play.playScript.mainPlayer.GetComponent<Rigidbody> ().isKinematic = true;
			}
			play.playScript.HideControlles ();
			AudioListener.pause = true;
			// iTween runs on scaled time by default, so TimeZero stops time only after the 0.25
			// second slide is in place.
			iTween.MoveTo(GameObject.Find ("pause_screen"), iTween.Hash ("y", 0.0f, "time", 0.25f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "TimeZero", "oncompletetarget", this.gameObject));
		}

	}


	public void Respawn () {
		// The control-switch button is off for two seconds, and TrueButton turns it back on.
		GameObject.Find ("pause_button").transform.Find ("ChangeControllesButton").GetComponent<tk2dButton> ().enabled = false;
		Invoke ("TrueButton", 2.0f);

		// For example, spawn y 1 puts the car at y 5.5, so it drops back down.
		play.playScript.mainPlayer.transform.position = new Vector3 (play.playScript.spawnPoint.x, play.playScript.spawnPoint.y + 4.5f, play.playScript.spawnPoint.z);
		// Pitch and roll are cleared but the heading is kept, so an overturned car comes back
		// upright facing the same way.
		play.playScript.mainPlayer.transform.rotation = Quaternion.Euler (0, play.playScript.mainPlayer.transform.eulerAngles.y, 0);
		play.playScript.mainPlayer.GetComponent<RCC_CarControllerV3> ().canControl = false;
		Invoke ("KinematicFalse", 1.0f);
	}

	void KinematicFalse () {
		play.playScript.mainPlayer.GetComponent<RCC_CarControllerV3> ().canControl = true;
	}




	void TrueButton () {
		GameObject.Find ("pause_button").transform.Find ("ChangeControllesButton").GetComponent<tk2dButton> ().enabled = true;
	}



	public void Horn () {
		GameObject.Find ("HornSound").GetComponent<AudioSource> ().Play ();
	}






	void Assign10Seconds () {

		GameManager.Instance.gameOver = false;
		play.playScript.ShowControlles ();
		Time.timeScale = 1;
		iTween.MoveTo(GameObject.Find ("game_over_screen"), iTween.Hash ("y", 15.0f, "time", 0.3f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
		if (play.playScript.m_camera.activeSelf) {
			play.playScript.mainPlayer.GetComponent<Rigidbody> ().isKinematic = false;
		}
		AudioListener.pause = false;
		// Once count is above zero again, the run-out branch in Update stops firing.
		count = 60.0f;



	}



	void SteeringOn () {
		RCC_Settings.instance.useSteeringWheelForSteering = true;


		// The chosen mode gets its bright sprite and the other mode its dull one. Unlike
		// ChangeControlles, the on-screen controls are not changed here.
		GameObject.Find ("pause_screen").transform.Find ("SteeringBt").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("pause_screen").transform.Find ("SteeringBt").GetComponent<tk2dSprite> ().GetSpriteIdByName ("Steer"));
		GameObject.Find ("pause_screen").transform.Find ("RightLeftBt").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("pause_screen").transform.Find ("RightLeftBt").GetComponent<tk2dSprite> ().GetSpriteIdByName ("LRDull"));

	}

	void RightLeftOn () {
		RCC_Settings.instance.useSteeringWheelForSteering = false;


		GameObject.Find ("pause_screen").transform.Find ("SteeringBt").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("pause_screen").transform.Find ("SteeringBt").GetComponent<tk2dSprite> ().GetSpriteIdByName ("SteerDull"));
		GameObject.Find ("pause_screen").transform.Find ("RightLeftBt").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("pause_screen").transform.Find ("RightLeftBt").GetComponent<tk2dSprite> ().GetSpriteIdByName ("LR"));

	}

	public void SoundOnOff () {
			// Keeps the soundOn flag, the pause-screen icon and listener volume (1 or 0) in step.
			if (!GameManager.Instance.soundOn) {
			
				GameManager.Instance.soundOn = true;

				GameObject.Find ("pause_screen").transform.Find ("SoundOnOff").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("pause_screen").transform.Find ("SoundOnOff").GetComponent<tk2dSprite> ().GetSpriteIdByName ("SoundOn"));

				AudioListener.volume = 1.0f;

			} else {
			
				GameManager.Instance.soundOn = false;

				GameObject.Find ("pause_screen").transform.Find ("SoundOnOff").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("pause_screen").transform.Find ("SoundOnOff").GetComponent<tk2dSprite> ().GetSpriteIdByName ("SoundOff"));
				AudioListener.volume = 0.0f;
			}
		}




	void adNotReady () {
		errorImg.SetActive (true);
		Invoke ("wait", 2.0f);
	}
	void wait () {

		errorImg.SetActive (false);

	}

	void TimeZero () {
		Time.timeScale = 0;
	}


	public void ChangeControlles () {
		// Controls are hidden by scaling them to zero instead of deactivating them.
		if (!RCC_Settings.instance.useSteeringWheelForSteering) {

			RCC_Settings.instance.useSteeringWheelForSteering = true;

			GameObject.Find ("RCCCanvas").transform.Find ("SteeringWheel").GetComponent<RectTransform> ().localScale = Vector3.one;
			GameObject.Find ("ControllerButtons").transform.Find ("Right").GetComponent<RectTransform> ().localScale = Vector3.zero;
			GameObject.Find ("ControllerButtons").transform.Find ("Left").GetComponent<RectTransform> ().localScale = Vector3.zero;
			GameObject.Find ("pause_button").transform.Find ("HornBt1").gameObject.SetActive (false);

			// The switch button shows RightLeftBt while the wheel is in use and SteerBt otherwise.
			GameObject.Find ("ChangeControllesButton").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("ChangeControllesButton").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("RightLeftBt"));

		}
		else if (RCC_Settings.instance.useSteeringWheelForSteering) {

			RCC_Settings.instance.useSteeringWheelForSteering = false;

			GameObject.Find ("RCCCanvas").transform.Find ("SteeringWheel").GetComponent<RectTransform> ().localScale = Vector3.zero;
			GameObject.Find ("ControllerButtons").transform.Find ("Right").GetComponent<RectTransform> ().localScale = Vector3.one;
			GameObject.Find ("ControllerButtons").transform.Find ("Left").GetComponent<RectTransform> ().localScale = Vector3.one;
			GameObject.Find ("pause_button").transform.Find ("HornBt1").gameObject.SetActive (true);

			GameObject.Find ("ChangeControllesButton").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("ChangeControllesButton").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("SteerBt"));
		}	





	}

}
