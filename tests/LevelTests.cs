using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void TimerShowsTimeLeftAndTimesOutIntoGameOver()
    {
        Build.Level();
        Engine.Run(0.02f);
        var cam = Build.Get<tk2dcam>("tk2dcam");
        cam.count = 125.72f;
        Engine.Run(0.02f);
        Assert.Equal("02:05", Build.Get<tk2dTextMesh>("Timer").text);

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
}
