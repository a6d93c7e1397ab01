/*
 * Plays the attached particle system at start, then replays it every 2.5 seconds.
 */
using UnityEngine;
 
public class PlayRepeat : MonoBehaviour {
 
 
	// Use this for initialization
	void Start () {
        PlayIt();
	}
 

    void PlayIt()
    {
        GetComponent<ParticleSystem>().Play();
        Invoke("PlayIt", 2.5f);
    }
}
