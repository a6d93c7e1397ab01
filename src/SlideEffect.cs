/*
 * Rotates the object on one named axis through iTween after a half-second delay, then removes this
 * component once the given time has passed. The static isSlideEffectDone flag turns false when a
 * slide starts and true when the completion callback rotateDone runs, so other code can check
 * whether a slide is still going.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Slide Effect
/// </summary>
public class SlideEffect : MonoBehaviour 
{
    //Private Variable
    private float angle;
    private float time;
    private float speed;
    private string axis;

    //Static Variable
    public static bool isSlideEffectDone=true;

    //Constructor
    public SlideEffect(float angle, float time, float speed, string axis)
    {
        this.angle = angle;
        this.time = time;
        this.axis = axis;
        this.speed = speed;
    }

	void Start () 
	{
	}



    private IEnumerator slideEffect(float angle , float time, float speed, string axis)
    {
        isSlideEffectDone = false;
        yield return new WaitForSeconds(0.5f);
        iTween.RotateTo(this.gameObject, iTween.Hash(axis, angle, "time", time, "speed", speed, "onComplete", "rotateDone", "onCompleteTarget", this.gameObject));
        yield return new WaitForSeconds(time);
        // Only this component is removed; the game object and its rotation stay.
        Object.Destroy (this.gameObject.GetComponent<SlideEffect>());


    }

    public static void rotateDone()
    {
        isSlideEffectDone = true;
    }

    ~SlideEffect()
    {
        angle = 0;
        speed = 0;
        time = 0;
        axis = null;
    }

  

	void Update () 
	{
	}
}
