/*
 * Scrolls the main texture vertically, with the offset worked out from total game time times
 * scrollSpeed.
 */
using UnityEngine;

public class repeattex : MonoBehaviour {

 
	public float scrollSpeed;
	public float offset;
	public Renderer rend;
 
	void Start()
	{
		rend = GetComponent<Renderer>();
	}
 
	void Update()
	{
		// For example, speed 0.5 at time 4 gives offset 2.
		offset = Time.time * scrollSpeed;
		rend.material.SetTextureOffset ("_MainTex", new Vector2(0, offset));
	}
}
