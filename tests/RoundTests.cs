/*
 * Checks the round flow in scene 3: the info screen before Start, the countdown shown as mm:ss,
 * pausing and forfeiting, the time-out decision, and the bean and coffee goals. The outcome is
 * read from Engine.activeScene: 5 is the losing scene, 6 the winning one, and 3 follows a time-out
 * with ten beans.
 */
using System.Linq;
using DalroNia;
using TalsaRia;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class RoundTests : GameTest
{
    [Fact]
    public void ARoundWaitsFrozenBehindInfoThenCountsDownAndShowsTheBeans()
    {
        Load(3);
        GameManager manager = Get<GameManager>();
        Text countdown = manager.textDisplay.GetComponent<Text>();
        // Two escapes and 1 s of running before Start leave the info up and the clock at 03:00, so
        // time stays frozen until Start.
        Scenes.Press("escape");
        Scenes.Press("escape");
        Scenes.Run(1);
        Assert.True(manager.Info.activeSelf);
        Assert.Equal("03:00", countdown.text);
        Scenes.Click("Start");
        // One second after Start, the clock shows 02:59 and the bean counter 0.
        Scenes.Run(1);
        Assert.False(manager.Info.activeSelf);
        Assert.Equal("02:59", countdown.text);
        Assert.Equal("0", manager.counterText.text);
    }

    [Fact]
    public void PauseFreezesTheCountdownAndForfeitAndNoToggleTheConfirmPanel()
    {
        StartRound();
        GameManager manager = Get<GameManager>();
        Scenes.Press("escape");
        float secondsLeft = manager.secondsLeft;
        // While paused, 2 s pass with secondsLeft unchanged.
        Scenes.Run(2);
        Assert.True(manager.PausePanel.activeSelf);
        Assert.Equal(secondsLeft, manager.secondsLeft);
        Scenes.Click("Forfeit");
        Assert.True(manager.SurePanel.activeSelf);
        Scenes.Click("No");
        Assert.False(manager.SurePanel.activeSelf);
        Scenes.Click("Forfeit");
        // Escape with the confirm panel open closes both panels, and the countdown runs again.
        Scenes.Press("escape");
        Assert.False(manager.PausePanel.activeSelf || manager.SurePanel.activeSelf);
        Scenes.Run(1);
        Assert.True(manager.secondsLeft < secondsLeft);
    }

    [Fact]
    public void TimeOutLosesWithFewerThanTenBeansOnly()
    {
        StartRound();
        // With 0.5 s left, 1 s of running ends the round; with no beans, scene 5 loads.
        Get<GameManager>().secondsLeft = 0.5f;
        Scenes.Run(1);
        Assert.Equal(5, Engine.activeScene);
        StartRound();
        // 4.2 s left at 26 units a second cover about 109 units and collect ten beans, which makes
        // the time-out load scene 3 instead.
        Scenes.Hold("a", 4.2f);
        Assert.Equal(10, Hero.GetComponent<ItemCollector_Beans>().BeanCounter);
        Get<GameManager>().secondsLeft = 0.5f;
        Scenes.Run(1);
        Assert.Equal(3, Engine.activeScene);
    }

    [Fact]
    public void BeansLieAtEverySecondSpawnPointAndCountOnceWhenWalkedInto()
    {
        StartRound();
        Collider[] beans = Object.FindObjectsOfType<Collider>().Where(collider => collider.CompareTag("Bean")).ToArray();
        float[] spawns = Get<SpawnCon_Beans>().beanSpawns.Select(spawn => spawn.position.x).ToArray();
        // Exactly 10 distinct bean x values match spawn x values.
        Assert.Equal(10, beans.Select(bean => bean.transform.position.x).Intersect(spawns).Count());
        Visit(beans[0]);
        // One second at a bean counts it once, removes it (9 tagged colliders remain) and plays
        // Bohne through PublicAudioPlayerIII.
        Scenes.Run(1);
        Assert.Equal(1, Hero.GetComponent<ItemCollector_Beans>().BeanCounter);
        Assert.Equal(9, Object.FindObjectsOfType<Collider>().Count(collider => collider.CompareTag("Bean")));
        Assert.Equal("Bohne", Source("PublicAudioPlayerIII").clip.name);
    }

    [Fact]
    public void TheCoffeeMachineTicksEachItemAndTheNextPressWithAllOfThemWins()
    {
        StartRound();
        // The 4.2 s walk left collects the ten beans before the machine is visited.
        Scenes.Hold("a", 4.2f);
        KaffeeMaschiene machine = Get<KaffeeMaschiene>();
        Text bubble = machine.bubble.GetComponentInChildren<Text>();
        Visit(machine);
        Assert.True(machine.bubble.activeSelf);
        Assert.Equal(machine.activeBubbleText[0], bubble.text);
        for (int line = 1; line <= 4; line++)
        {
            Scenes.Press("space");
            Scenes.Run(0.05f);
            Assert.Equal(line < 4 ? machine.activeBubbleText[line] : "Mir fehlen noch ein paar Zutaten...", bubble.text);
        }
        Carry("Schluessel");
        Visit(machine);
        // A tool that is not one of kaffeeItems is refused with a fixed popup text.
        Scenes.Press("e");
        Assert.Equal("Damit kann ich keinen Kaffee kochen!", machine.popupText.text);
        // Each of the five kaffeeItems, carried and handed in with e, ticks its checklist entry,
        // empties the hand, hides the item image and plays Abhaken. The scene stays 3 before each
        // hand-in.
        for (int x = 0; x < 5; x++)
        {
            Assert.Equal(3, Engine.activeScene);
            Carry(machine.kaffeeItems[x].GetComponent<ToolObject>().tool.name);
            Visit(machine);
                Scenes.Press("e");
            Assert.Same(machine.check, machine.checklist[x].sprite);
            Assert.Null(machine.inventory.equipped);
            Assert.False(machine.eqippedItem.enabled);
            Assert.Equal("Abhaken", Source("PublicAudioPlayer").clip.name);
        }
        // Even 0.5 s after the fifth tick the scene is still 3; only the next e loads the winning
        // scene 6.
        Scenes.Run(0.5f);
        Assert.Equal(3, Engine.activeScene);
        Scenes.Press("e");
        Assert.Equal(6, Engine.activeScene);
    }
}
