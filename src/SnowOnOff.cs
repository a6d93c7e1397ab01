using UnityEngine;

/// <summary>
/// Holds no logic; both messages are empty.
/// </summary>
public class SnowOnOff : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
