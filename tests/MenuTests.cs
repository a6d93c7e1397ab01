/*
 * Tests for the main menu, the loading dots and the background music that is kept across loads.
 * Menu() builds the objects MainMenuEfftecs uses, found by name, with the quit dialog parked at y
 * -15. Button messages are checked through the Engine.Asked log, which records URL opens, quits
 * and level loads in call order.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    static GameObject Menu()
    {
        Build.Clean();
        Build.Make("BgSound", null, true, typeof(AudioSource));
        foreach (var name in new[] { "logo", "Play", "RateUs" })
            Build.Make(name);
        Build.Make("Dialog").transform.localPosition = new Vector3(0, -15, 0);
        Build.Ads();
        return Build.Make("MainMenu", null, true, typeof(MainMenuEfftecs));
    }

    [Fact]
    public void MainMenuPlaysItsIntroAndItsButtonsWork()
    {
        var menu = Menu();
        // Time and audio are stopped beforehand so that the test shows the intro clears the audio
        // pause.
        Time.timeScale = 0;
        AudioListener.pause = true;
        Engine.Run(1.6f);
        Assert.Equal(new Vector3(-2.25f, 0.68f, 0), Build.Find("logo").transform.localPosition);
        Assert.Equal(1080, Build.Find("logo").transform.eulerAngles.z);
        Assert.Equal(2.8f, Build.Find("Play").transform.localPosition.x);
        Assert.Equal(-2.8f, Build.Find("RateUs").transform.localPosition.x);
        Assert.Equal(0.9f, Build.Get<AudioSource>("BgSound").volume);
        Assert.False(AudioListener.pause);
        // The log is cleared so that only the four button calls are compared, in the order they
        // were sent.
        Engine.Asked.Clear();
        foreach (var button in new[] { "btnFun", "btnRateUs", "btnYes", "btnPlay" })
            menu.SendMessage(button);
        Assert.Equal(new[] { "OpenURL https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en", "OpenURL market://details?id=com.example.bus",
            "Quit", "LoadLevel busselection" }, Engine.Asked);
    }

    [Fact]
    public void QuitDialogBlocksTheMenuUntilNo()
    {
        var menu = Menu();
        Engine.Run(0.02f);
        // Escape is held for one frame only. The dialog has slid to y 0 within 0.6 s.
        Input.keysHeld.Add(KeyCode.Escape);
        Engine.Run(0.02f);
        Input.keysHeld.Clear();
        Engine.Run(0.6f);
        Assert.Equal(0, Build.Find("Dialog").transform.localPosition.y);
        Engine.Asked.Clear();
        foreach (var button in new[] { "btnPlay", "btnFun", "btnRateUs" })
            menu.SendMessage(button);
        // While the dialog is open, Play, Fun and RateUs do nothing.
        Assert.Empty(Engine.Asked);
        menu.SendMessage("btnNo");
        Engine.Run(0.6f);
        Assert.Equal(-15, Build.Find("Dialog").transform.localPosition.y);
        menu.SendMessage("btnPlay");
        Assert.Equal(new[] { "LoadLevel busselection" }, Engine.Asked);
    }

    [Fact]
    public void LoadingDotsLightOneDotInTurn()
    {
        Build.Clean();
        var dots = Build.Make("Loading", null, true, typeof(LoadingDots));
        for (int i = 0; i < 3; i++)
            Build.Make("Dot " + i, dots, false);
        // Each dot is shown as "o" when active and "." when inactive.
        string Lit() => string.Concat(Enumerable.Range(0, 3).Select(i => dots.transform.GetChild(i).gameObject.activeSelf ? "o" : "."));
        Engine.Run(0.02f);
        Assert.Equal("o..", Lit());
        // One dot is lit at a time. It moves on after 0.42 s, and by 1.02 s the first dot is lit
        // again.
        Engine.Run(0.4f);
        Assert.Equal(".o.", Lit());
        Engine.Run(0.6f);
        Assert.Equal("o..", Lit());
    }

    [Fact]
    public void BackgroundMusicIsKeptOnceAcrossLevelLoads()
    {
        Build.Clean();
        var music = Build.Make("BgSound", null, true, typeof(AudioSource), typeof(BgSoundController));
        var logo = Build.Make("logo");
        // Loading a level destroys the logo but keeps the first music object. Casting to bool uses
        // Unity's destroyed-object test.
        Application.LoadLevel("busselection");
        Assert.False((bool)logo);
        // A second controller destroys its own object, so the first stays the only "BgSound" and
        // the Instance.
        var second = Build.Make("BgSound", null, true, typeof(AudioSource), typeof(BgSoundController));
        Assert.False((bool)second);
        Assert.Same(music, GameObject.Find("BgSound"));
        Assert.Same(music.GetComponent<BgSoundController>(), BgSoundController.Instance);
    }
}
