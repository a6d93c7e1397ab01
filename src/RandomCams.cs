/*
 * Turns on one of the first three children of the Cams child, chosen at random.
 */
using UnityEngine;

public class RandomCams : MonoBehaviour {

	int r;



	void Start () {

		// The integer overload of Range excludes the maximum, so r is 0, 1 or 2.
		r = UnityEngine.Random.Range(0,3);
		transform.Find("Cams").GetChild(r).gameObject.SetActive(true);
		
	}
	


}
