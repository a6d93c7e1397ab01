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

    }
}
