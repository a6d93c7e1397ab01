/*
 * Slides the object 0.2 units right of its start and back in an endless half-second ping-pong, and
 * sets its z to 0.
 */
using UnityEngine;


/// <summary>
/// Left Arrow Effect
/// </summary>
public class LeftArrowEffect : MonoBehaviour
{
    void Start()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(this.gameObject.transform.position.x + 0.2f, this.gameObject.transform.position.y, 0f), "easeType", iTween.EaseType.easeOutSine, "time", 0.5f, "loopType", iTween.LoopType.pingPong));
    }
    void Update()
    {

    }
}
