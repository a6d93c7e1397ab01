/*
 * Helpers that every test uses to reset the host's static state and to build scenes. Clean empties
 * the host scene and clears the static singletons and flags that the components keep between runs,
 * so each test must call it, directly or through Level, before it creates objects. Make and
 * Collider add GameObjects to the host scene, and Find and Get look them up there by name. Level
 * calls Clean, seeds PlayerPrefs and an ad manager, then builds the named objects and tags that
 * play, tk2dcam and the bus scripts look for. Last, it gives every tk2dSprite the same name list.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The components share static state, so the tests run one at a time, each from a clean scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Build
{
    /// <summary>
    /// Every tk2dSprite in Level gets this list, so a test reads a shown sprite as
    /// spriteNames[spriteId]. Reordering the list changes which name each id maps to.
    /// </summary>
    static readonly string[] Sprites = { "Steer", "SteerDull", "LR", "LRDull", "SoundOn", "SoundOff", "SteerBt", "RightLeftBt" };

    /// <summary>
    /// Engine.Reset runs first, and then the private static "instance" fields are cleared through
    /// reflection so that GameManager.Instance and BgSoundController.Instance are rebuilt from the
    /// next scene. If either field is renamed, GetField returns null and SetValue throws.
    /// </summary>
    public static void Clean()
    {
        Engine.Reset();
        foreach (var type in new[] { typeof(GameManager), typeof(BgSoundController) })
            type.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        TsAdsManager.FirstTimeFlag = false;
        // A fresh settings object keeps the control mode that one test switches from reaching the
        // next test.
        RCC_Settings.instance = new RCC_Settings();
        play.playScript = null;
    }

    /// <summary>
    /// The components are passed to the GameObject constructor, so they exist before SetActive
    /// runs. Passing active as false gives hidden objects, such as later rings and parked buses,
    /// that the code under test reveals.
    /// </summary>
    public static GameObject Make(string name, GameObject parent = null, bool active = true, params Type[] components)
    {
        var g = new GameObject(name, components);
        if (parent != null)
            g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// First throws InvalidOperationException when no object has the name. When names repeat, it
    /// returns the earliest object in the scene.
    /// </summary>
    public static GameObject Find(string name) => Engine.scene.First(g => g.name == name);

    public static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();

    /// <summary>An object with a collider and a tag, for the contacts that the host delivers.</summary>
    public static Collider Collider(string tag, GameObject parent = null)
    {
        // The object takes the tag as its name as well, so Find(tag) also reaches it.
        var g = Make(tag, parent, true, typeof(Collider));
        g.tag = tag;
        return g.GetComponent<Collider>();
    }

    public static TsAdsManager Ads(string unityId = "unity-game")
    {
        var ads = Make("Ads", null, true, typeof(TsAdsManager)).GetComponent<TsAdsManager>();
        ads.PSBannerID = "banner-unit";
        ads.PSInterstitialID = "interstitial-unit";
        ads.PSUnityID = unityId;
        ads.GooglePackage = "com.example.bus";
        return ads;
    }

    /// <summary>A level as the game's scene holds it: level 1, the second bus, two rings, the controls and the screens.</summary>
    public static play Level(string unityId = "unity-game")
    {
        // Clean runs before anything else. The PlayerPrefs are set before any component can read
        // them: level 1 and bus 2 are why the parking test expects only "Bus 2" to be shown.
        Clean();
        PlayerPrefs.SetInt("levelConditions", 1);
        PlayerPrefs.SetInt("CurrentBus", 2);
        Ads(unityId);
        var p = Make("play", null, true, typeof(play)).GetComponent<play>();
        p.mainPlayer = Make("Bus", null, true, typeof(Rigidbody), typeof(Collider), typeof(RCC_CarControllerV3), typeof(CollisionScript));
        p.mainPlayer.tag = "Player";
        // This is the spawn point. The respawn test expects the bus back at x 10 and z 5.
        p.mainPlayer.transform.position = new Vector3(10, 0, 5);
        p.m_camera = Make("m_camera");
        p.anim = Make("anim", null, false);
        Make("Drop", p.anim, false);
        p.parkingPoint = Make("parkingPoint");
        var buses = Make("Buses", p.parkingPoint);
        for (int i = 1; i <= 3; i++)
            Make("Bus " + i, buses, false);
        Make("Parking", p.parkingPoint, false);
        p.levels_hurdles = new[] { Make("Level 1", null, false) };
        // The first ring is visible and tagged "point". The next one starts hidden and is tagged
        // "pointEnd", and collecting it opens "Parking".
        Make("Ring", p.levels_hurdles[0], true, typeof(rings_collect)).tag = "point";
        Make("Point (1)", p.levels_hurdles[0], false, typeof(rings_collect)).tag = "pointEnd";
        Make("Timer", null, true, typeof(tk2dTextMesh));
        Make("tk2dcam", null, true, typeof(tk2dcam)).GetComponent<tk2dcam>().errorImg = Make("errorImg", null, false);
        Make("SteeringWheel", Make("RCCCanvas"), true, typeof(RectTransform));
        var buttons = Make("ControllerButtons");
        Make("Right", buttons, true, typeof(RectTransform));
        Make("Left", buttons, true, typeof(RectTransform));
        var pauseButton = Make("pause_button");
        Make("ChangeControllesButton", pauseButton, true, typeof(tk2dButton), typeof(tk2dSprite));
        Make("HornBt1", pauseButton);
        var pauseScreen = Make("pause_screen");
        foreach (var name in new[] { "SteeringBt", "RightLeftBt", "SoundOnOff" })
            Make(name, pauseScreen, true, typeof(tk2dSprite));
        // The screens start at y 15, out of view. Tests treat y 0 as the screen being shown.
        foreach (var screen in new[] { pauseScreen, Make("game_over_screen"), Make("level_complete_screen") })
            screen.transform.localPosition = new Vector3(0, 15, 0);
        Make("HornSound", null, true, typeof(AudioSource));
        Make("CoinSound", null, true, typeof(AudioSource));
        // This runs after every sprite has been created, so all of them share the Sprites list.
        foreach (var sprite in Engine.scene.Select(g => g.GetComponent<tk2dSprite>()).Where(s => s != null))
            sprite.Collection.spriteNames = Sprites;
        return p;
    }
}
