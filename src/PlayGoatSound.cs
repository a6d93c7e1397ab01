using UnityEngine;
 
public class PlayGoatSound : MonoBehaviour {
 
 
	// Use this for initialization
	void Start () {
        PlayIt();
	}
 
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Re-arms itself on every call, so the clip restarts every 3.5 seconds.
    /// </summary>
    void PlayIt()
    {
        GetComponent<AudioSource>().Play();
        Invoke("PlayIt",3.5f);
    }
}
