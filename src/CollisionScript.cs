/*
 * Reacts to the player's triggers and collisions. Touching a "gameover" or "water" object, or
 * hitting an animal, ends the game. Touching "Finish" starts the parking sequence that leads to
 * level completion. Entering a "rock" trigger drops a short series of stones. Each outcome first
 * checks the shared GameManager pause, gameOver and levelComplete flags, so only one end state
 * fires. Later steps run through Invoke in this order: the Finish trigger, then StartAnim 1.1 s
 * later, then CallLevelComplete 3.5 s after that.
 */
using UnityEngine;

/// <summary>
/// Collision Script
/// </summary>
public class CollisionScript : MonoBehaviour 
{

	private GameObject rockPrefab;
	private GameObject thisRock;
	private Vector3 pos;
	private int count;
	/// <summary>
	/// Blocks a new rock drop until FalseOneTime clears it, 10 seconds after a drop starts.
	/// </summary>
	private bool oneTime;
	/// <summary>
	/// Set on the first Finish contact, so this instance runs the parking sequence only once.
	/// </summary>
	private bool once;

	void Start()
	{
		rockPrefab = Resources.Load ("Stone") as GameObject;	
		once = false;
		oneTime = false;
		count = 0;
	}

    void OnTriggerEnter(Collider other)
    {

        if (!GameManager.Instance.pause && !GameManager.Instance.levelComplete && !GameManager.Instance.gameOver)
        {
            if (other.gameObject.tag == "gameover" || other.gameObject.tag == "water")
            {
                GameManager.Instance.gameOver = true;
                play.playScript.GameOver();
            }
        }

        if (!once && !GameManager.Instance.pause && !GameManager.Instance.levelComplete && !GameManager.Instance.gameOver && other.gameObject.tag == "Finish")
        {
            once = true;
            play.playScript.mainPlayer.GetComponent<RCC_CarControllerV3>().canControl = false;
            GameManager.Instance.levelComplete = true;
            play.playScript.HideControlles();
            play.playScript.start_fading();
            Invoke("StartAnim", 1.1f);
        }
        else if (other.gameObject.tag == "rock" && !oneTime)
        {
            // Stones appear at the position of the rock trigger's first child; resetting count
            // starts a new series.
            pos = other.transform.GetChild(0).transform.position;
            count = 0;
            InstantiateRock();
            oneTime = true;
            Invoke("FalseOneTime", 10f);
        }
    }

    private void InstantiateRock()
    {
        thisRock = Instantiate(rockPrefab) as GameObject;
        thisRock.transform.position = pos;
        // count is checked before each reschedule and goes 0 to 4, so one drop spawns five stones
        // 1.5 s apart: one right away, then four more.
        if (count <= 3)
        {
            Invoke("InstantiateRock", 1.5f);
            count++;
        }
    }

    private void FalseOneTime()
    {
        oneTime = false;
    }

    private void CallLevelComplete()
    {
        GameManager.Instance.levelComplete = true;
        play.playScript.LevelComplete();
    }

    private void StartAnim()
    {
        // A kinematic rigidbody stops physics from moving the bus while the parking animation
        // plays.
        play.playScript.mainPlayer.GetComponent<Rigidbody>().isKinematic = true;

        //Starting Selected Bus Animation
        if (PlayerPrefs.GetInt("CurrentBus") == 1)
        {
            play.playScript.parkingPoint.transform.Find("Buses").transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CurrentBus") == 2)
        {
            play.playScript.parkingPoint.transform.Find("Buses").transform.GetChild(1).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CurrentBus") == 3)
        {
            play.playScript.parkingPoint.transform.Find("Buses").transform.GetChild(2).gameObject.SetActive(true);
        }


        play.playScript.anim.transform.Find("Drop").gameObject.SetActive(true);
        Invoke("CallLevelComplete", 3.5f);
    }

    void Update()
    {

    }

    private void CallGameOver()
    {
        play.playScript.GameOver();
    }

    private void OnCollisionEnter(Collision c)
    {
        if (!GameManager.Instance.pause && !GameManager.Instance.levelComplete && !GameManager.Instance.gameOver && c.gameObject.tag == "gameover")
        {
            GameManager.Instance.gameOver = true;
            play.playScript.GameOver();

        }
        else if (!GameManager.Instance.pause && !GameManager.Instance.levelComplete && !GameManager.Instance.gameOver && c.gameObject.tag == "animal")
        {
            GameManager.Instance.gameOver = true;           
            // The animal's death clip and sound are on the collider's parent, and its path mover,
            // if it has one, is one level higher.
            c.transform.parent.GetComponent<Animation>().Play("death");

            if (c.transform.parent.parent.GetComponent<SWS.splineMove>() != null)
            {
                c.transform.parent.parent.GetComponent<SWS.splineMove>().Stop();
            }
            if (c.transform.parent.GetComponent<AudioSource>() != null)
            {
                c.transform.parent.GetComponent<AudioSource>().Play();
            }
            play.playScript.HideControlles();
           
            // gameOver is set at once to block other outcomes, and the game-over screen waits 1.5
            // s so the death animation can play.
            Invoke("CallGameOver", 1.5f);
        }
    }
}
