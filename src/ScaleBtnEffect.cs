/*
 * Pulses the button by scaling x and y toward 1.1 and back in a half-second ping-pong loop.
 */
using UnityEngine;


/// <summary>
/// Scale Effect
/// </summary>
public class ScaleBtnEffect : MonoBehaviour {

    void Start()
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash("x", 1.1f,"y",1.1f,"time",0.5f, "easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong));
    }
}
