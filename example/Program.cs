// The host's part, as Unity would play it: builds the objects that the scripts look up, adds the game's own
// components, runs frames, delivers contacts and button presses, and prints what the game shows.
using System;
using UnityEngine;

static class Program
{
    /// <summary>
    /// The GameObject constructor registers the object and runs each listed component's Awake while
    /// the object is still active and unparented. SetActive(false) then sends OnDisable to its
    /// behaviours, and Run skips them while they or an ancestor stay inactive.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, params Type[] components)
    {
        var g = new GameObject(name, components);
        if (parent != null)
            g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    static void Show(string step)
    {
        var game = GameManager.Instance;
        // Find returns null while Timer is absent or inactive, so the ?. leaves the Timer field
        // blank instead of throwing.
        Console.WriteLine($"== {step}: Timer {GameObject.Find("Timer")?.GetComponent<tk2dTextMesh>().text}, rings {game.rings_collected}, " +
            $"pause {game.pause}, gameOver {game.gameOver}, levelComplete {game.levelComplete}, FadeProcess {game.FadeProcess}");
    }

    static void Main()
    {
        Make("BgSound", null, true, typeof(AudioSource), typeof(BgSoundController));
        foreach (var name in new[] { "logo", "Play", "RateUs" })
            Make(name);
        Make("Dialog").transform.localPosition = new Vector3(0, -15, 0);
        var ads = Make("TsAdsManager", null, true, typeof(TsAdsManager)).GetComponent<TsAdsManager>();
        ads.GameAccount = AccountName.BrameFen;
        ads.BannerPosition = AMPosition.Bottom;
        ads.PSBannerID = "banner-unit";
        ads.PSInterstitialID = "interstitial-unit";
        ads.PSUnityID = "unity-game";
        ads.GooglePackage = "com.example.busparking";
        var menu = Make("MainMenu", null, true, typeof(MainMenuEfftecs));
        // Run(2) is 100 frames of 0.02 s. The first frame calls Start on each active behaviour
        // made so far, then every frame calls Update.
        Engine.Run(2);
        Console.WriteLine($"== main menu: logo at {GameObject.Find("logo").transform.localPosition} turned to z {GameObject.Find("logo").transform.eulerAngles.z}, " +
            $"Play at {GameObject.Find("Play").transform.localPosition}, RateUs at {GameObject.Find("RateUs").transform.localPosition}");
        menu.SendMessage("btnPlay");
        // The cast uses Object's implicit bool, which is false when Find gives null, as it does
        // for a destroyed or inactive object.
        Console.WriteLine("== level loaded; BgSound kept: " + (bool)GameObject.Find("BgSound"));

        // These are set before the level objects exist because play.Start reads levelConditions on
        // the first Run frame, and 1 selects levels_hurdles[0].
        PlayerPrefs.SetInt("levelConditions", 1);
        PlayerPrefs.SetInt("CurrentBus", 2);
        var bus = Make("Bus", null, true, typeof(Rigidbody), typeof(Collider), typeof(RCC_CarControllerV3), typeof(CollisionScript));
        bus.tag = "Player";
        // play's Awake runs inside Make, before these fields are set. Its Start, which reads
        // mainPlayer and levels_hurdles, waits for Run, so every assignment must come first.
        var level = Make("Level", null, true, typeof(play)).GetComponent<play>();
        level.mainPlayer = bus;
        level.m_camera = Make("m_camera");
        level.anim = Make("anim", null, false);
        Make("Drop", level.anim, false);
        level.parkingPoint = Make("ParkingPoint");
        var buses = Make("Buses", level.parkingPoint);
        for (int i = 1; i <= 3; i++)
            Make("Bus " + i, buses, false);
        Make("Parking", level.parkingPoint, false);
        // Level 1 starts inactive, so its Point children are inactive in the hierarchy until
        // play.Start activates it. Until then Find does not see them and Run does not update them.
        level.levels_hurdles = new[] { Make("Level 1", null, false) };
        var ring = Make("Point", level.levels_hurdles[0], true, typeof(rings_collect));
        ring.tag = "point";
        var lastRing = Make("Point (1)", level.levels_hurdles[0], false, typeof(rings_collect));
        lastRing.tag = "pointEnd";
        var finish = Make("Finish", null, true, typeof(Collider));
        finish.tag = "Finish";
        Make("Timer", null, true, typeof(tk2dTextMesh));
        Make("Camera", null, true, typeof(tk2dcam));
        Make("RCCCanvas");
        Make("pause_button");
        Make("CoinSound", null, true, typeof(AudioSource));
        Make("level_complete_screen").transform.localPosition = new Vector3(0, 15, 0);

        Engine.Run(3);
        Show("3 s of driving");
        // Contacts arrive through SendMessage, which calls OnTriggerEnter on every behaviour of
        // the ring with the bus's Collider as the argument.
        ring.SendMessage("OnTriggerEnter", bus.GetComponent<Collider>());
        Show("first ring; Point (1) shown " + lastRing.activeSelf);
        lastRing.SendMessage("OnTriggerEnter", bus.GetComponent<Collider>());
        Show("last ring; Parking shown " + level.parkingPoint.transform.Find("Parking").gameObject.activeSelf);
        bus.SendMessage("OnTriggerEnter", finish.GetComponent<Collider>());
        // Six more seconds (300 frames) let any pending Invoke calls, coroutine waits and tweens
        // run out before the last print.
        Engine.Run(6);
        // GetChild(1) is Bus 2, since children keep the order in which Make added them: Bus 1, Bus
        // 2, Bus 3.
        Show($"finish; bus 2 shown {buses.transform.GetChild(1).gameObject.activeSelf}, Drop shown {level.anim.transform.Find("Drop").gameObject.activeSelf}, " +
            $"level_complete_screen at y {GameObject.Find("level_complete_screen").transform.localPosition.y}");
    }
}
