/*
 * Rocks the object about its local z between 90 and -90 degrees, one second each way; Forward and
 * Backward start each other through iTween completion callbacks. After 8 seconds StopIt turns off
 * the wash particles and sets stopIt, so the next callback starts no new tween.
 */
using UnityEngine;

/// <summary>
/// Animation For Highway Car Wash
/// </summary>
public class UpperCylinder : MonoBehaviour
{
    public void Start()
    {
        stopIt = false;
        Forward();
        Invoke("StopIt", 8);
    }

    private void StopIt()
    {
        GameObject.Find("CarWashFinal").transform.Find("Camera").transform.Find("WashParticles").gameObject.SetActive(false);
        stopIt = true;
    }

    private void Forward()
    {
        if (!stopIt)
            iTween.RotateTo(this.gameObject, iTween.Hash("z", 90, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "Backward", "oncompletetarget", this.gameObject));
    }

    private void Backward()
    {
        if (!stopIt)
            iTween.RotateTo(this.gameObject, iTween.Hash("z", -90, "time", 1, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "Forward", "oncompletetarget", this.gameObject));
    }

    private void Update()
    {
    }

    private bool stopIt;
}
