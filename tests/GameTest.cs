using System.Linq;
using DalroNia;
using TalsaRia;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in keeps one scene in static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the host's scenes and moves the player as a test's set-up.
/// </summary>
public abstract class GameTest
{
    static GameTest()
    {
        Scenes.Register();
    }

    protected static GameObject Hero => GameObject.Find("HeroPlayer");

    protected static void Load(int scene)
    {
        Time.timeScale = 1;
        GameManager.pause = false;
        AudioSource.played.Clear();
        Engine.Load(scene);
    }

    protected static void StartRound()
    {
        Load(3);
        Scenes.Click("Start");
    }

    protected static T Get<T>() where T : Component
    {
        return Object.FindObjectsOfType<T>().Single();
    }

    protected static AudioSource Source(string name)
    {
        return GameObject.Find(name).GetComponent<AudioSource>();
    }

    /// <summary>
    /// Puts the player at x in lane 10 and lets the triggers there enter.
    /// </summary>
    protected static void MoveTo(float x)
    {
        Hero.transform.position = new Vector3(x, 0, 10);
        Scenes.Run(0.05f);
    }

    protected static void Visit(Component component)
    {
        MoveTo(component.transform.position.x);
    }

    protected static ToolObject Tool(string name)
    {
        return Object.FindObjectsOfType<ToolObject>().First(tool => tool.tool.name == name);
    }

    protected static void Carry(string name)
    {
        Visit(Tool(name));
        Scenes.Press("space");
        Scenes.Run(0.05f);
    }
}
