/*
 * Checks the menu, intro and ending scenes by clicking named buttons through Scenes.Click and
 * reading Engine.activeScene. Since SceneManager.LoadScene only records the request, each check
 * follows an Engine.Frame or a timed run. Click's bool result is asserted where a button should or
 * should not be reachable yet.
 */
using System;
using TalsaRia;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void CreditsShowsThePanelAndCloseOrCreditsAgainHidesIt()
    {
        Load(0);
        GameObject panel = Get<MenueManager>().CreditsPanel;
        Assert.False(panel.activeSelf);
        Scenes.Click("Credits");
        Assert.True(panel.activeSelf);
        Scenes.Click("Close");
        Assert.False(panel.activeSelf);
        // Credits toggles the panel, so a second click in a row hides it again.
        Scenes.Click("Credits");
        Scenes.Click("Credits");
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void SceneButtonsLoadTheirScenesAndLetTimeRunAgain()
    {
        Load(0);
        SceneController scenes = Get<SceneController>();
        // Each case starts frozen and paused. Every button sets timeScale back to 1, but only
        // Restart also clears the pause flag; the frame then loads scene 3 or 0.
        foreach ((Action click, int scene, bool paused) in new (Action, int, bool)[] { (scenes.SceneSwitch, 3, true), (scenes.Restart, 3, false), (scenes.Menue, 0, true), (scenes.Yes, 0, true) })
        {
            Time.timeScale = 0;
            GameManager.pause = true;
            click();
            Assert.Equal(1, Time.timeScale);
            Assert.Equal(paused, GameManager.pause);
            Engine.Frame();
            Assert.Equal(scene, Engine.activeScene);
        }
        // Intro requests scene 4, while Quit only sets Application.quitRequested.
        scenes.Intro();
        Engine.Frame();
        Assert.Equal(4, Engine.activeScene);
        scenes.Quit();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void IntroShowsItsTwoPicturesWithTheirSoundsThenLoadsTheGame()
    {
        Load(4);
        IntroManager intro = Get<IntroManager>();
        AudioSource sound = Source("SoundManager");
        Assert.True(intro.Intro1.activeSelf && !intro.Intro2.activeSelf);
        Assert.Equal("352514__soundauthor_a__ambience-night-wildlife-a", sound.clip.name);
        // After 4 s the second picture and clip replace the first, and 1 s later scene 3 is
        // loaded, so the intro takes 5 s in all.
        Scenes.Run(4);
        Assert.True(intro.Intro2.activeSelf && !intro.Intro1.activeSelf);
        Assert.Equal("410972__soundauthor_b__light-switch-on", sound.clip.name);
        Scenes.Run(1);
        Assert.Equal(3, Engine.activeScene);
    }

    [Fact]
    public void ForfeitConfirmedWhilePausedLeadsToAMenuWhoseStartReachesTheGame()
    {
        StartRound();
        Scenes.Press("escape");
        Assert.True(Scenes.Click("Forfeit"));
        Assert.True(Scenes.Click("Yes"));
        Engine.Frame();
        Assert.Equal(0, Engine.activeScene);
        Scenes.Click("Start");
        Engine.Frame();
        // Five seconds run between Start and the check for scene 3, the same length the intro test
        // measures for scene 4.
        Scenes.Run(5);
        Assert.Equal(3, Engine.activeScene);
    }

    [Fact]
    public void EndingsTakeTwoStepsWithTheirSoundsThenShowThePanel()
    {
        // Scene 5 is the losing ending and scene 6 the winning one. Both open with the same clip
        // and, after 1 s, swap picture 1 for picture 2 and play their second clip.
        foreach ((int scene, string name, string second) in new[] { (5, "Lose", "explosion_large_07"), (6, "Win", "436541__soundauthor_d__cat-meow") })
        {
            Load(scene);
            AudioSource sound = Source("SoundManager");
            Assert.NotNull(GameObject.Find(name + "1"));
            Assert.Equal("485952__soundauthor_c__cat-hissing", sound.clip.name);
            Scenes.Run(1);
            Assert.Null(GameObject.Find(name + "1"));
            Assert.NotNull(GameObject.Find(name + "2"));
            Assert.Equal(second, sound.clip.name);
            // Again cannot be clicked at the second step; after one more second the Menue button
            // can.
            Assert.False(Scenes.Click("Again"));
            Scenes.Run(1);
            Assert.True(Scenes.Click("Menue"));
        }
    }

    [Fact]
    public void SoundManagerPlaysTheNamedClipAndIgnoresUnknownNames()
    {
        Load(4);
        SoundManager.PlaySound("light");
        // The clip after zirp is the ambience one, so the later of the two names decides the clip.
        SoundManager.PlaySound("zirp");
        AudioSource sound = Source("SoundManager");
        Assert.True(sound.isPlaying);
        Assert.Equal("352514__soundauthor_a__ambience-night-wildlife-a", sound.clip.name);
        // An unknown name leaves the current clip unchanged.
        SoundManager.PlaySound("kaputt");
        Assert.Equal("352514__soundauthor_a__ambience-night-wildlife-a", sound.clip.name);
    }

    [Fact]
    public void CursorScriptHidesTheCursorWhenItStarts()
    {
        Load(0);
        Cursor.visible = true;
        // The component is added by hand and takes effect on the next frame.
        new GameObject().AddComponent<CursorScript>();
        Engine.Frame();
        Assert.False(Cursor.visible);
    }
}
