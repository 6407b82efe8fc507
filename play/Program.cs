// The host program: the engine's host part. It starts the game at scene 0 and plays the commands read from
// standard input, one a line, at 60 frames a second; after each it prints what a player would see and hear.
using System;
using System.Linq;
using DalroNia;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

Scenes.Register();
Engine.Load(0);
Console.WriteLine("commands: hold KEY SECONDS, press KEY, click NAME, wait SECONDS");
Show();
for (string line; !Application.quitRequested && (line = Console.ReadLine()) != null;)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    string command = words.FirstOrDefault();
    if (command == "hold" && words.Length == 3)
    {
        Scenes.Hold(words[1], float.Parse(words[2]));
    }
    else if (command == "press" && words.Length == 2)
    {
        Scenes.Press(words[1]);
    }
    else if (command == "click" && words.Length == 2 && Scenes.Click(words[1]))
    {
        Engine.Frame();
    }
    else if (command == "wait" && words.Length == 2)
    {
        Scenes.Run(float.Parse(words[1]));
    }
    else
    {
        Console.WriteLine("not understood (or no such button): " + line);
        continue;
    }
    Show();
}

static void Show()
{
    GameObject hero = GameObject.Find("HeroPlayer");
    string player = hero == null ? "" : $", player at {hero.transform.position} carrying {hero.GetComponent<Tool_Inventory>().equipped?.name ?? "nothing"}";
    string buttons = string.Join(" ", Object.FindObjectsOfType<Button>().Select(button => button.gameObject.name));
    Console.WriteLine($"scene {Engine.activeScene}{player}; buttons: {buttons}");
    var texts = Object.FindObjectsOfType<Text>().Where(text => text.enabled).Select(text => text.text)
        .Concat(Object.FindObjectsOfType<TextMesh>().Select(text => text.text)).Where(text => !string.IsNullOrEmpty(text));
    Console.WriteLine($"  texts: {string.Join(" | ", texts)}; sounds: {string.Join(", ", AudioSource.played.Select(clip => clip?.name))}");
    AudioSource.played.Clear();
}
