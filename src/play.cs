using UnityEngine;

/// <summary>
/// The level's controller: shows the chosen level, keeps the spawn point and ends the level.
/// </summary>
public class play : MonoBehaviour
{
    public static play playScript;

    public GameObject mainPlayer;
    public GameObject m_camera;
    public GameObject anim;
    public GameObject parkingPoint;
    public GameObject[] levels_hurdles;
    public bool levelStarted;
    public Vector3 spawnPoint;

    void Awake()
    {
        playScript = this;
    }

    void Start()
    {
        // levelConditions is 1-based.
        levels_hurdles[PlayerPrefs.GetInt("levelConditions") - 1].SetActive(true);
        spawnPoint = mainPlayer.transform.position;
        levelStarted = true;
    }

    /// <summary>
    /// Controls are scaled to zero, not deactivated, so GameObject.Find still finds them.
    /// </summary>
    public void HideControlles()
    {
        GameObject.Find("RCCCanvas").transform.localScale = Vector3.zero;
        GameObject.Find("pause_button").transform.localScale = Vector3.zero;
    }

    public void ShowControlles()
    {
        GameObject.Find("RCCCanvas").transform.localScale = Vector3.one;
        GameObject.Find("pause_button").transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Switches from the driving camera to the parking animation's view.
    /// </summary>
    public void start_fading()
    {
        GameManager.Instance.FadeProcess = true;
        m_camera.SetActive(false);
        anim.SetActive(true);
    }

    public void GameOver()
    {
        HideControlles();
        SlideIn("game_over_screen");
    }

    public void LevelComplete()
    {
        HideControlles();
        SlideIn("level_complete_screen");
    }

    void SlideIn(string screen)
    {
        iTween.MoveTo(GameObject.Find(screen), iTween.Hash("y", 0.0f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
    }
}
