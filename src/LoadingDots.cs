/*
 * Cycles through the first three children of this object, showing one at a time and switching
 * every 0.3 s through an Invoke that re-schedules itself; it needs at least three children.
 */
using UnityEngine;

public class LoadingDots : MonoBehaviour
{
    private int current;

    private void Start()
    {
        current = 0;
        transform.GetChild(current).gameObject.SetActive(true);
        Invoke("Loading", 0.3f);
    }

    private void Loading()
    {
        transform.GetChild(current).gameObject.SetActive(false);
        current++;
        if (current > 2)
        {
            current = 0;
        }
        transform.GetChild(current).gameObject.SetActive(true);
        Invoke("Loading", 0.3f);
    }
}
