/*
 * Runs the main menu. On start it restores normal time and audio, sets the background music volume
 * and tweens the logo and two buttons into place with iTween. Pressing Escape slides a quit dialog
 * in and sets a flag that blocks the play, link and rating actions until btnNo clears it or btnYes
 * quits.
 */
using UnityEngine;

public class MainMenuEfftecs : MonoBehaviour
{
    /// <summary>
    /// Only btnNo clears this flag; the other three menu actions check it first.
    /// </summary>
    private bool btnPress;

    private void Start()
    {
        // Time scale and listener pause are global and persist across scene loads, so they are
        // reset here to undo any pause set elsewhere.
        Time.timeScale = 1f;
        AudioListener.pause = false;
        GameObject.Find("BgSound").GetComponent<AudioSource>().volume = 0.9f;
        iTween.MoveTo(GameObject.Find("logo"), iTween.Hash("x", -2.25f, "y", 0.68f, "time", 1.5f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
        // Rotating to 1080 degrees over the same 1.5 seconds as the move gives three full turns
        // while the logo travels.
        iTween.RotateTo(GameObject.Find("logo"), iTween.Hash("z", 1080f, "time", 1.5f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("Play"), iTween.Hash("x", 2.8f, "time", 1.5f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
        iTween.MoveTo(GameObject.Find("RateUs"), iTween.Hash("x", -2.8f, "time", 1.5f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
    }

    private void Update()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        // GetKey is true on every frame the key is held, so the dialog tween restarts and the flag
        // is set again on each of those frames.
        if (Input.GetKey(KeyCode.Escape))
        {
            iTween.MoveTo(GameObject.Find("Dialog"), iTween.Hash("y", 0f, "time", 0.5f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
            btnPress = true;
        }
    }

    private void btnPlay()
    {
        if (!btnPress)
        {
            Application.LoadLevel("busselection");
        }
    }

    private void btnFun()
    {
        if (!btnPress)
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
        }
    }

    private void btnRateUs()
    {
        if (!btnPress)
        {
            TsAdsManager.RateUs();
        }
    }

    private void btnYes()
    {
        Application.Quit();
    }

    private void btnNo()
    {
        btnPress = false;
        // The value -15 sends the dialog back to local y -15, undoing the move to 0 in Update.
        iTween.MoveTo(GameObject.Find("Dialog"), iTween.Hash("y", -15f, "time", 0.5f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
    }
}
