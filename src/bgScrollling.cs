/*
 * Scrolls the material's main texture sideways over time. OnDisable puts back the offset saved in
 * Start, because writing to sharedMaterial changes every renderer that uses that material.
 */
using UnityEngine;

/// <summary>
/// Background Scrolling Script
/// </summary>
public class bgScrollling : MonoBehaviour
{
    
    public float speed;
    private Vector2 savedOffset;

	void Start()
	{
        savedOffset = GetComponent<Renderer>().sharedMaterial.GetTextureOffset("_MainTex");
        // Sets two named particle systems to sorting order 50 and starts them; both objects must
        // exist in the scene.
        GameObject.Find("collision").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 50;
        GameObject.Find("collision").GetComponent<ParticleSystem>().Play();


        GameObject.Find("partical1").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 50;
        GameObject.Find("partical1").GetComponent<ParticleSystem>().Play ();
	}

    void Update()
    {
         // Repeat wraps the value into 0 to 1: with speed 0.1 at 12.5 s, 1.25 becomes an offset of
         // 0.25.
         float x1 = Mathf.Repeat(Time.time * speed, 1);
         Debug.Log("X1 :" + x1);
         Vector2 offset1 = new Vector2(x1, 0);
         GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", offset1);
    }
    void OnDisable()
    {
        GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", savedOffset);
    }
}
