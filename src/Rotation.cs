/*
 * Tilts the object 5 degrees on z, then turns it once toward -15000 degrees at speed 20, which
 * gives a long spin.
 */
using UnityEngine;

/// <summary>
/// Rotation Effect
/// </summary>
public class Rotation : MonoBehaviour {

	void Start () 
	{
        this.gameObject.transform.Rotate(new Vector3(0, 0, 5));
        iTween.RotateTo(this.gameObject, iTween.Hash("z", -15000, "speed", 20, "easeType", iTween.EaseType.linear));     
    }

	void Update () 
	{
   
	}
}
