/*
 * Covers movement, lane changes, animation and the camera in a started round. Input goes in
 * through Scenes.Hold and Scenes.Press, and results are read from the Rigidbody, the
 * CharacterController's rail, the Animator's values and the audio sources.
 */
using System;
using DalroNia;
using TalsaRia;
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
    [Fact]
    public void DOrTheRightArrowMovesRightAndAOrTheLeftArrowLeftAt26UnitsASecond()
    {
        StartRound();
        // One second at 26 units a second puts x near 26; the ranges leave room for frame steps.
        // One second of left arrow brings x back near 0.
        Scenes.Hold("d", 1);
        Assert.Equal(26, Hero.GetComponent<Rigidbody>().velocity.x);
        Assert.InRange(Hero.transform.position.x, 24, 27);
        Scenes.Hold("left", 1);
        Assert.Equal(-26, Hero.GetComponent<Rigidbody>().velocity.x);
        Assert.InRange(Hero.transform.position.x, -1, 2);
    }

    [Fact]
    public void SAndWChangeOneLaneAtATimeWithinTheOuterLanes()
    {
        StartRound();
        CharacterController character = Hero.GetComponent<CharacterController>();
        // From lane 10, s reaches lane 3 and further s presses stay there. After 1 s, z has
        // settled at 3.
        Scenes.Press("s");
        Scenes.Run(0.05f);
        Scenes.Press("s");
        Scenes.Run(1);
        Assert.Equal(3, character.rail);
        Assert.Equal(3, Hero.transform.position.z, 0.01);
        Scenes.Press("s");
        Scenes.Run(0.1f);
        Assert.Equal(3, character.rail);
        // w then climbs 3 to 10 to 17 and stops at 17.
        foreach (float rail in new float[] { 10, 17, 17 })
        {
            Scenes.Press("w");
            Scenes.Run(0.05f);
            Assert.Equal(rail, character.rail);
        }
    }

    [Fact]
    public void RailBlocksPauseAndGrabStopLaneChanges()
    {
        StartRound();
        CharacterController character = Hero.GetComponent<CharacterController>();
        // w at x 290, and s at x 300 and x 170, are blocked and keep lane 10, while w at x 300
        // still reaches 17.
        foreach ((float x, string key) in new[] { (290f, "w"), (300f, "s"), (170f, "s") })
        {
            MoveTo(x);
            Scenes.Press(key);
            Assert.Equal(10, character.rail);
        }
        MoveTo(300);
        Scenes.Press("w");
        Assert.Equal(17, character.rail);
        // space (grab) and then escape (pause) each block the following s, so lane 17 is kept.
        Scenes.Press("space");
        Scenes.Press("s");
        Scenes.Press("escape");
        Scenes.Press("s");
        Assert.Equal(17, character.rail);
    }

    [Fact]
    public void TheAnimatorGetsTheInputAndStepsAndGrabsPlayTheirSounds()
    {
        StartRound();
        Animator animator = Hero.GetComponent<Animator>();
        Scenes.Hold("d", 0.5f);
        // Half a second of d gives HInput 1, VInput 0 and two Schritt step clips. The step
        // source's pitch lies between 0.5 and 1.5.
        Assert.Equal(1f, animator.values["HInput"]);
        Assert.Equal(0f, animator.values["VInput"]);
        Assert.Equal(2, AudioSource.played.FindAll(clip => clip.name == "Schritt").Count);
        Assert.InRange(Source("PublicAudioPlayerIV").pitch, 0.5f, 1.5f);
        Scenes.Press("e");
        // One 60 fps frame lets grab reach the animator; 0.1 s later the controller's grab flag is
        // off again.
        Scenes.Run(1f / 60);
        Assert.Equal(true, animator.values["grab"]);
        Assert.Equal("whoosh_swish_high_big_05", Source("SoundManager").clip.name);
        Scenes.Run(0.1f);
        Assert.False(Hero.GetComponent<PlayerAnimationController>().grab);
    }

    [Fact]
    public void TheCameraFollowsThePlayerAndTiltsTowardAFullSideInput()
    {
        StartRound();
        Transform camera = GameObject.Find("Main Camera").transform;
        Scenes.Hold("d", 2);
        // After 2 s of d, the camera lags between x 1 and the player.
        Assert.InRange(camera.position.x, 1, Hero.transform.position.x);
        float tilt = camera.rotation.y;
        // Quaternion y is the sine of half the angle, so the sin 7.5° bound means a turn of at
        // most 15° about y.
        Assert.InRange(tilt, 0.05f, MathF.Sin(7.5f * MathF.PI / 180));
        Scenes.Run(2);
        // Two seconds without input bring the tilt below half its earlier value.
        Assert.InRange(camera.rotation.y, 0, tilt / 2);
    }
}
