/*
 * Keeps one background-music object across scene loads: the first instance to wake registers
 * itself in a static field, and any later duplicate destroys its own game object.
 */
using UnityEngine;

/// <summary>
/// Background Music
/// </summary>
public class BgSoundController : MonoBehaviour
{
    public static BgSoundController Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        if (instance != null && instance != this) 
        {
            Destroy(this.gameObject);
            return;
        } 
        else 
        {
            instance = this;
        }
        DontDestroyOnLoad(this.gameObject);
    }
    private static BgSoundController instance = null;
}
