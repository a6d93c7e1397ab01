/*
 * Tilts the object 5 degrees on z, then iTween swings it back and forth toward -5 at speed 45.
 */
using UnityEngine;

/// <summary>
/// Show Buttons Effect
/// </summary>
public class ButtonEffect : MonoBehaviour {

	void Start ()
	{
        this.gameObject.transform.Rotate(new Vector3(0,0,5));
        iTween.RotateTo(this.gameObject, iTween.Hash("z", -5, "loopType", iTween.LoopType.pingPong,"speed",45, "easeType", iTween.EaseType.linear));     
	}

	void Update () 
	{
	}
}
