using UnityEngine;

/// <summary>
/// Generating Fuel and Drivingtime Timer on Screen 
/// </summary>
public class TimeHandler : MonoBehaviour
{

    private tk2dTextMesh timer;
    public float f_Munites;
    public float f_Miliseconds;
    public float f_Seconds = 50f;
    // Use this for initialization
    void Start()
    {
        // Needs a tk2dTextMesh on the same object, otherwise timer stays null.
        timer = this.gameObject.GetComponent<tk2dTextMesh>();
    }

    // Update is called once per frame
    void Update()
    {
        float left = Mathf.Max(f_Munites * 60 + f_Seconds + f_Miliseconds / 1000 - Time.deltaTime, 0);
        f_Munites = Mathf.FloorToInt(left / 60);
        f_Seconds = Mathf.FloorToInt(left % 60);
        f_Miliseconds = left % 1 * 1000;
        timer.text = string.Format("{0:00}:{1:00}:{2:000}", f_Munites, f_Seconds, f_Miliseconds);
    }
}
