/*
 * Level tests on the full scene from Build.Level, driven through tk2dcam messages, the bus's
 * contact handlers and the rings' triggers. Most tests first run one 0.02 s frame so that the
 * components have had a frame before the test changes their fields. GameManager's flags (gameOver,
 * pause, levelComplete) are the shared state the tests set and check: they gate the timer, pause
 * and every contact. Screens are read from their y position, where 15 is hidden and 0 is shown.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// The camera object is looked up on each use because every test rebuilds the scene.
    /// </summary>
    static GameObject Cam => Build.Find("tk2dcam");

    /// <summary>
    /// This gives the name of the sprite a tk2dSprite currently shows, through the list that Build
    /// assigns.
    /// </summary>
    static string Sprite(string name)
    {
        var sprite = Build.Get<tk2dSprite>(name);
        return sprite.Collection.spriteNames[sprite.spriteId];
    }

    [Fact]
    public void TimerShowsTimeLeftAndTimesOutIntoGameOver()
    {
        Build.Level();
        Engine.Run(0.02f);
        var cam = Cam.GetComponent<tk2dcam>();
        // 125.72 s shows as "02:05": 2 minutes and 5 seconds, with the fraction dropped.
        cam.count = 125.72f;
        Engine.Run(0.02f);
        Assert.Equal("02:05", Build.Get<tk2dTextMesh>("Timer").text);

        // 0.01 s runs out within the 0.04 s step. Game over hides the controls and freezes the bus
        // at once. About 1.2 s later the game-over screen is in, a video ad is requested, and time
        // and audio stop.
        cam.count = 0.01f;
        Engine.Run(0.04f);
        Assert.True(GameManager.Instance.gameOver);
        Assert.Equal(Vector3.zero, GameObject.Find("RCCCanvas").transform.localScale);
        Assert.True(Build.Get<Rigidbody>("Bus").isKinematic);
        Engine.Run(1.2f);
        Assert.Equal(0, GameObject.Find("game_over_screen").transform.localPosition.y);
        Assert.Contains("Advertisement.Show video", Engine.Asked);
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
    }

    [Fact]
    public void ContinueGivesSixtySecondsAfterGameOver()
    {
        Build.Level();
        Engine.Run(0.02f);
        Cam.GetComponent<tk2dcam>().count = 0;
        Engine.Run(1.5f);
        // A time scale of 0 shows that the game-over screen has finished coming in.
        Assert.Equal(0, Time.timeScale);
        Cam.SendMessage("Assign10Seconds");
        Engine.Run(0.5f);
        Assert.False(GameManager.Instance.gameOver);
        Assert.False(Build.Get<Rigidbody>("Bus").isKinematic);
        Assert.False(AudioListener.pause);
        Assert.Equal(Vector3.one, Build.Find("RCCCanvas").transform.localScale);
        Assert.Equal(15, Build.Find("game_over_screen").transform.localPosition.y);
        // After continuing, the timer reads 00:59 half a second later, which matches a fresh 60 s.
        Assert.Equal("00:59", Build.Get<tk2dTextMesh>("Timer").text);
    }

    [Fact]
    public void PauseStopsTimeOnceThePauseScreenIsIn()
    {
        Build.Level();
        Engine.Run(0.02f);
        // Pausing sets the flags, pauses audio, freezes the bus and hides the pause button at
        // once. Time keeps running until the pause screen has slid in 0.5 s later.
        Cam.SendMessage("pause_game");
        Assert.True(GameManager.Instance.pause);
        Assert.True(AudioListener.pause);
        Assert.True(Build.Get<Rigidbody>("Bus").isKinematic);
        Assert.Equal(Vector3.zero, Build.Find("pause_button").transform.localScale);
        Assert.Equal(1, Time.timeScale);
        Engine.Run(0.5f);
        Assert.Equal(0, Build.Find("pause_screen").transform.localPosition.y);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseIsRefusedAfterGameOverOrLevelComplete()
    {
        Build.Level();
        Engine.Run(0.02f);
        var game = GameManager.Instance;
        // Each end state is tried alone after both flags are cleared, and pausing is refused in
        // either one.
        foreach (var end in new Action[] { () => game.gameOver = true, () => game.levelComplete = true })
        {
            game.gameOver = game.levelComplete = false;
            end();
            Cam.SendMessage("pause_game");
            Assert.False(game.pause);
            Assert.False(AudioListener.pause);
        }
    }

    [Fact]
    public void TimerWaitsForTheLevelAndPauseOrCompletionHoldOffTheTimeOut()
    {
        var level = Build.Level();
        var cam = Cam.GetComponent<tk2dcam>();
        var game = GameManager.Instance;
        Engine.Run(0.02f);
        // While levelStarted is false the count does not move. The count then sits at zero while
        // the level is paused, and then while it is complete. Game over fires only once both of
        // those flags are cleared.
        level.levelStarted = false;
        cam.count = 100;
        Engine.Run(1);
        Assert.Equal(100, cam.count);
        cam.count = 0;
        Engine.Run(0.1f);
        level.levelStarted = game.pause = true;
        Engine.Run(0.1f);
        game.pause = false;
        game.levelComplete = true;
        Engine.Run(0.1f);
        Assert.False(game.gameOver);
        game.levelComplete = false;
        Engine.Run(0.1f);
        Assert.True(game.gameOver);
    }

    [Fact]
    public void RespawnLiftsTheBusAboveTheSpawnPointAndGivesControlBack()
    {
        var bus = Build.Level().mainPlayer;
        Engine.Run(0.02f);
        bus.transform.position = new Vector3(40, 2, 9);
        bus.transform.rotation = Quaternion.Euler(30, 90, 10);
        // Respawn returns the bus to the spawn point raised to y 4.5, keeps its yaw of 90 and
        // clears its pitch and roll. Control returns after about 1.1 s, and the change-controls
        // button is enabled again a second after that.
        Cam.GetComponent<tk2dcam>().Respawn();
        Assert.Equal(new Vector3(10, 4.5f, 5), bus.transform.position);
        Assert.Equal(new Vector3(0, 90, 0), bus.transform.eulerAngles);
        var car = bus.GetComponent<RCC_CarControllerV3>();
        var button = Build.Get<tk2dButton>("ChangeControllesButton");
        Assert.False(car.canControl || button.enabled);
        Engine.Run(1.1f);
        Assert.True(car.canControl);
        Assert.False(button.enabled);
        Engine.Run(1);
        Assert.True(button.enabled);
    }

    [Fact]
    public void HornPlaysTheHornSound()
    {
        Build.Level();
        Cam.GetComponent<tk2dcam>().Horn();
        Assert.Contains("AudioSource.Play HornSound", Engine.Asked);
    }

    [Fact]
    public void ControlModeSwitchesBetweenSteeringWheelAndButtons()
    {
        Build.Level();
        // From fresh settings the first switch turns on the steering wheel, hides the left and
        // right buttons and the horn, and sets the button's sprite to the other mode. The second
        // switch undoes all of this.
        Cam.SendMessage("ChangeControlles");
        Assert.True(RCC_Settings.instance.useSteeringWheelForSteering);
        Assert.Equal(Vector3.one, Build.Find("SteeringWheel").transform.localScale);
        Assert.Equal(Vector3.zero, Build.Find("Left").transform.localScale);
        Assert.False(Build.Find("HornBt1").activeSelf);
        Assert.Equal("RightLeftBt", Sprite("ChangeControllesButton"));
        Cam.SendMessage("ChangeControlles");
        Assert.False(RCC_Settings.instance.useSteeringWheelForSteering);
        Assert.Equal(Vector3.zero, Build.Find("SteeringWheel").transform.localScale);
        Assert.Equal(Vector3.one, Build.Find("Right").transform.localScale);
        Assert.True(Build.Find("HornBt1").activeSelf);
        Assert.Equal("SteerBt", Sprite("ChangeControllesButton"));
        Cam.SendMessage("SteeringOn");
        Assert.True(RCC_Settings.instance.useSteeringWheelForSteering);
        // The mode not chosen shows its dull sprite.
        Assert.Equal("Steer LRDull", Sprite("SteeringBt") + " " + Sprite("RightLeftBt"));
        Cam.SendMessage("RightLeftOn");
        Assert.False(RCC_Settings.instance.useSteeringWheelForSteering);
        Assert.Equal("SteerDull LR", Sprite("SteeringBt") + " " + Sprite("RightLeftBt"));
    }

    [Fact]
    public void SoundTogglesTheListenerVolumeAndItsSprite()
    {
        Build.Level();
        var cam = Cam.GetComponent<tk2dcam>();
        // The first toggle gives volume 1 and "SoundOn", and the second gives 0 and "SoundOff".
        cam.SoundOnOff();
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("SoundOn", Sprite("SoundOnOff"));
        cam.SoundOnOff();
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("SoundOff", Sprite("SoundOnOff"));
    }

    [Fact]
    public void AdNotReadyNoticeShowsForTwoSeconds()
    {
        Build.Level();
        // The notice is still shown at 1.9 s and gone by 2.1 s.
        Cam.SendMessage("adNotReady");
        Engine.Run(1.9f);
        Assert.True(Build.Find("errorImg").activeSelf);
        Engine.Run(0.2f);
        Assert.False(Build.Find("errorImg").activeSelf);
    }

    [Fact]
    public void CrashWaterAndAnimalEndTheGame()
    {
        foreach (var tag in new[] { "gameover", "water" })
        {
            // Level cleans the scene, so each tag is tried on a fresh level.
            Build.Level().mainPlayer.SendMessage("OnTriggerEnter", Build.Collider(tag));
            Assert.True(GameManager.Instance.gameOver);
            Engine.Run(1.1f);
            Assert.Equal(0, Build.Find("game_over_screen").transform.localPosition.y);
        }
        var bus = Build.Level().mainPlayer;
        var animal = Build.Make("Goat", Build.Make("Path", null, true, typeof(SWS.splineMove)), true, typeof(Animation), typeof(AudioSource));
        int before = Engine.Asked.Count;
        // A Collision carrying the goat's collider stands in for the physics contact. The three
        // calls must come in this order: the death animation, a stop on the parent path's
        // splineMove, and then the goat's sound.
        bus.SendMessage("OnCollisionEnter", new Collision { gameObject = Build.Collider("animal", animal).gameObject });
        Assert.Equal(new[] { "Animation.Play death on Goat", "splineMove.Stop Path", "AudioSource.Play Goat" }, Engine.Asked.Skip(before));
        Assert.True(GameManager.Instance.gameOver);
        Assert.Equal(Vector3.zero, Build.Find("RCCCanvas").transform.localScale);
        // After an animal hit the game-over screen is still out at 1.4 s and comes in by 2.6 s,
        // later than after a wall or water hit.
        Engine.Run(1.4f);
        Assert.Equal(15, Build.Find("game_over_screen").transform.localPosition.y);
        Engine.Run(1.2f);
        Assert.Equal(0, Build.Find("game_over_screen").transform.localPosition.y);
    }

    [Fact]
    public void HitsAreIgnoredOutsidePlayAndTheFinishRunsOnce()
    {
        var bus = Build.Level().mainPlayer;
        var game = GameManager.Instance;
        var canvas = Build.Find("RCCCanvas").transform;
        var finish = Build.Collider("Finish");
        var wall = new Collision { gameObject = Build.Collider("gameover").gameObject };
        var animal = new Collision { gameObject = Build.Collider("animal", Build.Make("Goat", Build.Make("Path"), true, typeof(Animation))).gameObject };
        // In each of the three states the water, wall, animal and finish contacts are all ignored,
        // and the controls stay visible.
        foreach (var state in new Action[] { () => game.pause = true, () => game.gameOver = true, () => game.levelComplete = true })
        {
            game.pause = game.gameOver = game.levelComplete = false;
            state();
            bus.SendMessage("OnTriggerEnter", Build.Collider("water"));
            bus.SendMessage("OnCollisionEnter", wall);
            bus.SendMessage("OnCollisionEnter", animal);
            bus.SendMessage("OnTriggerEnter", finish);
            Assert.Equal(Vector3.one, canvas.localScale);
        }
        game.levelComplete = false;
        bus.SendMessage("OnTriggerEnter", finish);
        // The first finish in play completes the level and hides the controls.
        Assert.True(game.levelComplete && canvas.localScale.x == 0);
        game.levelComplete = false;
        canvas.localScale = Vector3.one;
        // Even with levelComplete cleared and the canvas restored, a second finish does nothing,
        // so the finish is handled only once per level.
        bus.SendMessage("OnTriggerEnter", finish);
        Assert.Equal(Vector3.one, canvas.localScale);
    }

    [Fact]
    public void FinishParksTheChosenBusThenCompletesTheLevel()
    {
        var level = Build.Level();
        Engine.Run(0.02f);
        // Finishing takes away control, hides the controls, starts the fade, swaps the main camera
        // for the parking animation, and sets levelComplete.
        level.mainPlayer.SendMessage("OnTriggerEnter", Build.Collider("Finish"));
        Assert.False(level.mainPlayer.GetComponent<RCC_CarControllerV3>().canControl);
        Assert.Equal(Vector3.zero, Build.Find("RCCCanvas").transform.localScale);
        Assert.True(GameManager.Instance.levelComplete && GameManager.Instance.FadeProcess);
        Assert.False(level.m_camera.activeSelf);
        Assert.True(level.anim.activeSelf);
        Engine.Run(1.2f);
        Assert.True(Build.Get<Rigidbody>("Bus").isKinematic);
        // Only "Bus 2" is shown because CurrentBus is 2. The bus is frozen and the drop is shown
        // by 1.2 s, and the level-complete screen is in 4.6 s later.
        Assert.Equal("False True False", string.Join(" ", Enumerable.Range(1, 3).Select(i => Build.Find("Bus " + i).activeSelf)));
        Assert.True(Build.Find("Drop").activeSelf);
        Engine.Run(4.6f);
        Assert.Equal(0, Build.Find("level_complete_screen").transform.localPosition.y);
    }

    [Fact]
    public void RockTriggerDropsFiveStonesThenRestsTenSeconds()
    {
        var bus = Build.Level().mainPlayer;
        var rock = Build.Collider("rock");
        // The first stone appears at once at the drop point's world position (1, 20, 3).
        Build.Make("Drop point", rock.gameObject).transform.localPosition = new Vector3(1, 20, 3);
        int Stones() => Engine.scene.Count(g => g.name == "Stone(Clone)");
        Engine.Run(0.02f);
        bus.SendMessage("OnTriggerEnter", rock);
        Assert.Equal(new Vector3(1, 20, 3), Build.Find("Stone(Clone)").transform.position);
        // By 6.1 s the first trigger has dropped five stones. A trigger 2 s later adds none, and
        // one 10.1 s after the first trigger drops a stone at once.
        Engine.Run(6.1f);
        Assert.Equal(5, Stones());
        bus.SendMessage("OnTriggerEnter", rock);
        Engine.Run(2);
        Assert.Equal(5, Stones());
        Engine.Run(2);
        bus.SendMessage("OnTriggerEnter", rock);
        Assert.Equal(6, Stones());
    }

    [Fact]
    public void RingsCountRevealTheNextAndOpenParking()
    {
        var bus = Build.Level().mainPlayer.GetComponent<Collider>();
        Engine.Run(0.02f);
        // The ring's own trigger receives the bus's collider. "pointEnd" does not add to
        // rings_collected, so the count stays at 1.
        Build.Find("Ring").SendMessage("OnTriggerEnter", bus);
        Assert.Equal(1, GameManager.Instance.rings_collected);
        Assert.False(Build.Find("Ring").activeSelf);
        Assert.True(Build.Find("Point (1)").activeSelf);
        Assert.Contains("AudioSource.Play CoinSound", Engine.Asked);
        Build.Find("Point (1)").SendMessage("OnTriggerEnter", bus);
        Assert.False(Build.Find("Point (1)").activeSelf);
        Assert.True(Build.Find("Parking").activeSelf);
        Assert.Equal(1, GameManager.Instance.rings_collected);
    }

    [Fact]
    public void LastRingRevealsNothingAndAnUnknownBusShowsNone()
    {
        var level = Build.Level();
        // Bus 4 matches none of the three buses. With "Point (1)" destroyed before the first
        // frame, the ring has no next point to reveal and is only hidden.
        PlayerPrefs.SetInt("CurrentBus", 4);
        UnityEngine.Object.Destroy(Build.Find("Point (1)"));
        Engine.Run(0.02f);
        Build.Find("Ring").SendMessage("OnTriggerEnter", level.mainPlayer.GetComponent<Collider>());
        Assert.False(Build.Find("Ring").activeSelf);
        level.mainPlayer.SendMessage("OnTriggerEnter", Build.Collider("Finish"));
        Engine.Run(1.2f);
        Assert.True(Build.Find("Drop").activeSelf);
        Assert.DoesNotContain(Enumerable.Range(1, 3), i => Build.Find("Bus " + i).activeSelf);
    }
}
