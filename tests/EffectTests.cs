/*
 * Tests for stand-alone visual and sound effect components. Each test starts from a clean scene
 * and builds only the objects its component needs. It then advances the host clock with
 * Engine.Run, in seconds. Checks are made against transforms, active flags, material offsets, or
 * the Engine.Asked log of calls such as particle and audio plays.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests
{
    [Fact]
    public void CarWashSwingsForEightSecondsThenTurnsOffTheParticles()
    {
        Build.Clean();
        var particles = Build.Make("WashParticles", Build.Make("Camera", Build.Make("CarWashFinal")));
        var brush = Build.Make("Brush", null, true, typeof(UpperCylinder)).transform;
        var side = Build.Make("Side", null, true, typeof(SideCylinder));
        var roller = Build.Make("Roller", side, true, typeof(SideCylinderRotate)).transform;
        var rod = Build.Make("Rod", null, true, typeof(ScaleRod)).transform;
        var rod2 = Build.Make("Rod2", null, true, typeof(ScaleRod2)).transform;
        Engine.Run(1.5f);
        // After 1.5 s both rods have reached their scaled height and the wash particles are still
        // on.
        Assert.Equal(2.8f, rod.localScale.y);
        Assert.Equal(1.95f, rod2.localScale.y);
        Assert.True(particles.activeSelf);
        Engine.Run(10.5f);
        Assert.False(particles.activeSelf);
        // The host reports Euler angles unwrapped, so -90 and 1200 are compared as they are and
        // not as 270 or 120.
        Assert.Equal(-90, brush.localEulerAngles.z);
        Assert.Equal(-90, side.transform.localEulerAngles.y);
        Assert.Equal(new Vector3(7.445f, 0, 15.001f), rod.localPosition);
        Assert.Equal(new Vector3(8.313f, 0, 15.084f), rod2.localPosition);
        // A precision of 0 rounds both values to whole degrees before comparing them.
        Assert.Equal(1200, roller.localEulerAngles.z, 0);
        // Two more seconds leave the brush and the rods where they were, which shows that the
        // motion has stopped after the wash.
        Engine.Run(2);
        Assert.Equal(-90, brush.localEulerAngles.z);
        Assert.Equal(new Vector3(7.445f, 0, 15.001f), rod.localPosition);
    }

    [Fact]
    public void ButtonAndArrowEffectsPulseSwingAndSpin()
    {
        Build.Clean();
        // Each effect object also gets a tk2dSprite, and BlinkEffect's alpha is read from that
        // sprite.
        Transform Make<T>() where T : Component => Build.Make(typeof(T).Name, null, true, typeof(tk2dSprite), typeof(T)).transform;
        var arrow = Make<ArrowEffect>();
        var down = Make<DownArrowEffect>();
        down.position = new Vector3(0, 1, 0);
        var left = Make<LeftArrowEffect>();
        var button = Make<ButtonEffect>();
        var scale = Make<ScaleBtnEffect>();
        var spin = Make<Rotation>();
        var loop = Make<LoopRotate>();
        var blink = Make<BlinkEffect>().GetComponent<tk2dSprite>();
        var seen = new List<float[]>();
        // There are 150 steps of 0.02 s, which is 3 s in all. Each step records arrow scale,
        // down-arrow y, left-arrow x, button z angle, scale-button y and blink alpha.
        for (int i = 0; i < 150; i++)
        {
            Engine.Run(0.02f);
            seen.Add(new[] { arrow.localScale.x, down.position.y, left.position.x, button.eulerAngles.z, scale.localScale.y, blink.color.a });
        }
        float Low(int i) => seen.Min(s => s[i]);
        float High(int i) => seen.Max(s => s[i]);
        // The minima and maxima are joined into one string so that a single assert checks four
        // ranges. For example, the down arrow starts at y 1 and moves no lower than 0.8, and the
        // button swings between -5 and 5 degrees.
        Assert.Equal("0.98 1 0.8 1 0 0.2 -5 5", string.Join(" ", new[] { Low(0), High(0), Low(1), High(1), Low(2), High(2), Low(3), High(3) }));
        Assert.True(High(4) >= 1.1f);
        // This counts the steps where alpha differs from the step before. Two or more changes mean
        // the blink toggles more than once.
        Assert.True(seen.Zip(seen.Skip(1), (a, b) => a[5] != b[5]).Count(changed => changed) >= 2);
        Assert.InRange(spin.eulerAngles.z, -60, -50);
        Assert.InRange(loop.eulerAngles.y, -95, -85);
    }

    [Fact]
    public void SwipeHintSwingsThenHidesAfterSixSeconds()
    {
        Build.Clean();
        var hint = Build.Make("Swipe", null, true, typeof(SwipeTutorial));
        Engine.Run(1.02f);
        // After about 1 s the hint has swung left to about -0.3. After another second it is near
        // -2.4.
        Assert.InRange(hint.transform.localPosition.x, -0.3f, -0.29f);
        Engine.Run(1);
        Assert.InRange(hint.transform.localPosition.x, -2.45f, -2.35f);
        // 6.12 s have passed in all, which is past the six-second hide.
        Engine.Run(4.1f);
        Assert.False(hint.activeSelf);
    }

    [Fact]
    public void BackgroundsScrollAndTheParticlesPlay()
    {
        Build.Clean();
        foreach (var name in new[] { "collision", "partical1" })
            Build.Make(name, null, true, typeof(ParticleSystem), typeof(Renderer));
        var bg = Build.Make("Background", null, true, typeof(Renderer), typeof(bgScrollling));
        bg.GetComponent<bgScrollling>().speed = 0.25f;
        var material = bg.GetComponent<Renderer>().sharedMaterial;
        material.SetTextureOffset("_MainTex", new Vector2(0.5f, 0.1f));
        var road = Build.Make("Road", null, true, typeof(Renderer), typeof(repeattex));
        road.GetComponent<repeattex>().scrollSpeed = 0.5f;
        var cluster = Build.Make("Cluster", null, true, typeof(ScrollScript)).transform;
        Engine.Run(5);
        // Five seconds at a road speed of 0.5 gives an offset of 2.5, and the cluster moves -15
        // over the same time.
        Assert.Equal(0.25f, material.GetTextureOffset("_MainTex").x, 3);
        Assert.Equal(2.5f, road.GetComponent<Renderer>().material.GetTextureOffset("_MainTex").y, 3);
        Assert.Equal(-15, cluster.localPosition.x, 3);
        Assert.Equal(50, Build.Get<Renderer>("partical1").sortingOrder);
        Assert.Contains("ParticleSystem.Play collision", Engine.Asked);
        // Disabling the background puts the shared material's offset back to the 0.5 set before
        // the run.
        bg.SetActive(false);
        Assert.Equal(0.5f, material.GetTextureOffset("_MainTex").x);
    }

    [Fact]
    public void ParticlesAndSoundRepeat()
    {
        Build.Clean();
        Build.Make("Fountain", null, true, typeof(ParticleSystem), typeof(PlayRepeat));
        Build.Make("Goat", null, true, typeof(AudioSource), typeof(PlayGoatSound));
        // In 7.1 s each component plays three times and not a fourth.
        Engine.Run(7.1f);
        Assert.Equal(3, Engine.Asked.Count(a => a == "ParticleSystem.Play Fountain"));
        Assert.Equal(3, Engine.Asked.Count(a => a == "AudioSource.Play Goat"));
    }

    [Fact]
    public void RandomCamsTurnOnOneCamera()
    {
        Build.Clean();
        var cams = Build.Make("Cams", Build.Make("Rig", null, true, typeof(RandomCams)));
        for (int i = 0; i < 3; i++)
            Build.Make("Cam " + i, cams, false);
        Engine.Run(0.02f);
        // Exactly one of the three cameras is on. Which one is random, so only the count is
        // checked.
        Assert.Single(Enumerable.Range(0, 3), i => cams.transform.GetChild(i).gameObject.activeSelf);
    }

    [Fact]
    public void EachStairLiftsAQuarter()
    {
        Build.Clean();
        var lift = Build.Make("Lift", null, true, typeof(StairUp));
        var stair = Build.Collider("Stair");
        // SendMessage stands in for a physics contact. Two stair contacts, each followed by 0.6 s,
        // raise the lift by 0.5, which is a quarter each.
        lift.SendMessage("OnTriggerEnter", stair);
        Engine.Run(0.6f);
        lift.SendMessage("OnTriggerEnter", stair);
        Engine.Run(0.6f);
        Assert.Equal(0.5f, lift.transform.localPosition.y, 3);
    }

    [Fact]
    public void FuelTimerCountsDownToZero()
    {
        Build.Clean();
        var timer = Build.Make("FuelTimer", null, true, typeof(tk2dTextMesh), typeof(TimeHandler)).GetComponent<tk2dTextMesh>();
        Engine.Run(1.5f);
        // Reading 00:48:500 after 1.5 s means the count began at 50 s, shown as minutes, seconds
        // and milliseconds. Running 50 s more stops it at zero and not below.
        Assert.Equal("00:48:500", timer.text);
        Engine.Run(50);
        Assert.Equal("00:00:000", timer.text);
    }
}
