/*
 * Makes the sprite flicker by switching its tk2d color alpha between 0 and 1, keeping each state
 * for a random time under one second.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Blinking Effect
/// </summary>
public class BlinkEffect : MonoBehaviour 
{
    private float time;

	void Start() 
	{
        StartCoroutine(blinkEffect());
	}
	
	void Update() 
	{
	}

	private IEnumerator blinkEffect()
	{
        this.gameObject.GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
        time = Random.Range(0f, 1f);
        yield return new WaitForSeconds(time);
        this.gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        time = Random.Range(0f, 1f);
        yield return new WaitForSeconds(time);
        // The coroutine starts itself again, so the blink keeps looping while the component
        // exists.
        StartCoroutine(blinkEffect());

    }
}
