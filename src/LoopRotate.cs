/*
 * Spins the object endlessly about y: iTween rotates it to -1080 degrees at speed 30 and then
 * restarts the loop.
 */
using UnityEngine;

/// <summary>
/// Loop Rotate
/// </summary>
public class LoopRotate : MonoBehaviour {

	void Start () 
	{
        this.gameObject.transform.Rotate(new Vector3(0, 0, 0));
        iTween.RotateTo(this.gameObject, iTween.Hash("y", -1080, "loopType", iTween.LoopType.loop, "speed", 30, "easeType", iTween.EaseType.linear));     
    }

	void Update () 
	{
	}
}
