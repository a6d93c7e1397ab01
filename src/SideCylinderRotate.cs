using UnityEngine;

public class SideCylinderRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
		// Needs a parent with SideCylinder and spins only while that component is enabled.
		if (transform.parent.GetComponent<SideCylinder>().enabled) {
			transform.Rotate( Vector3.forward * 100 * Time.deltaTime );
		}
		
	}
}
