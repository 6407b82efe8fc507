// The host's scenes: a builder for each scene that the scripts load creates its objects in code, named,
// tagged and wired as the scripts expect (the editor's part), with blank placeholders for sprites and
// clips; and the few steps that play input: frames, keys and clicks.
using System;
using System.Linq;
using DalroNia;
using TalsaRia;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Fills the engine's scene builders and plays the host's input; every builder runs inside
/// Engine.Load while loading is set, so AddComponent awakens nothing and fields assigned after it
/// are in place before any Awake or Start.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Keys are the scene indices given to Engine.Load; 1 and 2 have no builder, and loading
        // either makes the dictionary lookup throw KeyNotFoundException.
        Engine.builders[0] = Menu;
        Engine.builders[3] = Game;
        Engine.builders[4] = Intro;
        Engine.builders[5] = Lose;
        Engine.builders[6] = Win;
    }

    public static void Run(float seconds)
    {
        // The frame count is seconds times 60, rounded: 2.5 s gives 150 frames. Each frame adds
        // 1/60 s scaled by Time.timeScale, so while the scale is 0 frames still run but coroutine
        // waits do not advance.
        for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
        {
            Engine.Frame();
        }
    }

    public static void Hold(string key, float seconds)
    {
        // Press marks the key as down only when it was not held already, and Engine.Frame clears
        // the down marks after LateUpdate, so GetKeyDown is true in the first frame alone while
        // GetKey stays true until Release. If seconds rounds to zero frames, the key is released
        // before any frame runs, but its down mark stays for the next frame.
        Input.Press(key);
        Run(seconds);
        Input.Release(key);
    }

    public static void Press(string key)
    {
        // One frame, in which both GetKey and GetKeyDown report the key.
        Hold(key, 1f / 60);
    }

    /// <summary>
    /// Clicks the active button of that name, as the engine's UI would; false where there is none.
    /// </summary>
    public static bool Click(string name)
    {
        // Only components on active objects are found, so a button under a hidden panel cannot be
        // clicked; where a name repeats, the first in scene order wins. Listeners run at once,
        // between frames, and the host steps one frame after a successful click.
        Button button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.gameObject.name == name);
        button?.onClick.Invoke();
        return button != null;
    }

    private static void Menu()
    {
        // Start and Quit call this SceneController's methods; Credits and Close get no listener
        // here and are only handed to MenueManager's fields, Close as a child of CreditsPanel.
        SceneController scenes = Make("SceneController").AddComponent<SceneController>();
        MenueManager menu = Make("MenueManager").AddComponent<MenueManager>();
        menu.CreditsPanel = Make("CreditsPanel");
        menu.m_Credits_Button = Button("Credits", null);
        menu.m_Close_Button = Button("Close", menu.CreditsPanel);
        Button("Start", null, scenes.Intro);
        Button("Quit", null, scenes.Quit);
    }

    private static void Intro()
    {
        Sound();
        IntroManager intro = Make("IntroManager").AddComponent<IntroManager>();
        intro.Intro1 = Make("Intro1");
        intro.Intro2 = Make("Intro2");
    }

    private static void Lose()
    {
        LoseEnding ending = Make("LoseEnding").AddComponent<LoseEnding>();
        ending.Lose1 = Make("Lose1");
        ending.Lose2 = Make("Lose2");
        // EndPanel also adds the SoundManager and SceneController, and writes the panel's Menue
        // button into the ending's field through out.
        ending.LosePanel = EndPanel("LosePanel", out ending.Menue);
    }

    private static void Win()
    {
        WinEnding ending = Make("WinEnding").AddComponent<WinEnding>();
        ending.Win1 = Make("Win1");
        ending.Win2 = Make("Win2");
        ending.WinPanel = EndPanel("WinPanel", out ending.Menue);
    }

    /// <summary>
    /// The game: the player starts at x 0 in lane 10 (z); beans lie to the left, each other level script
    /// stands to the right along x in that lane.
    /// </summary>
    private static void Game()
    {
        Sound();
        // Four named objects, each holding its own AudioSource.
        foreach (string name in new[] { "PublicAudioPlayer", "PublicAudioPlayerII", "PublicAudioPlayerIII", "PublicAudioPlayerIV" })
        {
            Make(name).AddComponent<AudioSource>();
        }
        SceneController scenes = Make("SceneController").AddComponent<SceneController>();
        Make("Cursor").AddComponent<CursorScript>();

        // The hero is the only object this builder gives a Rigidbody, and the engine reports
        // triggers only for pairs with a body, so every zone below reacts to the hero alone. Its
        // solid box is 2 by 4 by 2.
        GameObject hero = Make("HeroPlayer", null, 0, "Player");
        hero.AddComponent<PlayerInput>();
        hero.AddComponent<Rigidbody>();
        hero.AddComponent<Collider>().size = new Vector3(2, 4, 2);
        hero.AddComponent<Animator>();
        PlayerAnimationController animation = hero.AddComponent<PlayerAnimationController>();
        animation.audioClip = Clip("Schritt");
        hero.AddComponent<CharacterController>().animationController = animation;
        Inventory inventory = hero.AddComponent<Inventory>();
        // Three slots with one flag each; both arrays have the same length.
        inventory.inventorySlots = new[] { Make("Slot1"), Make("Slot2"), Make("Slot3") };
        inventory.isInventoryFull = new bool[3];
        Tool_Inventory tools = hero.AddComponent<Tool_Inventory>();
        ItemCollector_Beans beans = hero.AddComponent<ItemCollector_Beans>();
        beans.audioClip = Clip("Bohne");
        hero.AddComponent<RoomEdgesController>();

        GameObject camera = Make("Main Camera");
        // The camera reads the same global keys through its own PlayerInput.
        camera.AddComponent<PlayerInput>();
        camera.AddComponent<CameraFollowController>().playerTransform = hero.transform;
        Image itemUI = Make("ItemUI", null, 0, "ItemUI").AddComponent<Image>();
        // This hidden bubble is shared: the TriggerCollider at x 40 and the GameManager both
        // receive it.
        GameObject sprechblase = Bubble("Sprechblase");

        SpawnCon_Beans beanSpawner = Make("SpawnCon_Beans").AddComponent<SpawnCon_Beans>();
        // Prefab takes the bean out of the scene, so it is never awoken and, though at x 0 beside
        // the hero, touches nothing. The twenty spawn points run from x -8 down to -103 in steps
        // of 5 (i = 1 gives -3 - 5 = -8).
        beanSpawner.beanPrefab = Engine.Prefab(Zone("Bean", 0, "Bean"));
        beanSpawner.beanSpawns = Enumerable.Range(1, 20).Select(i => Make("BeanSpawn", null, -3 - 5 * i).transform).ToArray();

        // The item image is taken out of the scene before its Image is added, so it serves only as
        // something to copy.
        Zone("PickUpItem", 10).AddComponent<PickUpItem>().itemSprite = Engine.Prefab(Make("ItemImage")).AddComponent<Image>().gameObject;
        GameObject collectableObject = Zone("CollectableObject", 20);
        collectableObject.AddComponent<SpriteRenderer>();
        CollectableObject collectable = collectableObject.AddComponent<CollectableObject>();
        // The collectable asset is made in code with id 2 and a blank sprite named Foto.
        collectable.collectable = ScriptableObject.CreateInstance<Collectable>();
        collectable.collectable.name = "Foto";
        collectable.collectable.objectId = 2;
        collectable.collectable.sprite = new Sprite { name = "Foto" };
        collectable.itemSpriteUI = Engine.Prefab(Make("FotoImage")).AddComponent<Image>();

        TextBubbleTrigger bubbleTrigger = Zone("TextBubbleTrigger", 30).AddComponent<TextBubbleTrigger>();
        bubbleTrigger.textBubble = Bubble("Schild");
        bubbleTrigger.text = "Kaffeekueche";
        TriggerCollider hint = Zone("TriggerCollider", 40).AddComponent<TriggerCollider>();
        hint.einschalten = sprechblase;
        hint.text = "Hier war ich schon.";
        GameObject pickMeUp = Zone("PickMeUpText", 50);
        Make("PickMeUp", pickMeUp).AddComponent<TextMesh>().text = "Aufheben (Leertaste)";
        pickMeUp.AddComponent<PickMeUpText>();
        GameObject fog = Zone("FogOfWar", 60);
        fog.AddComponent<FogOfWarController>().renderer = fog.AddComponent<Renderer>();
        Zone("LeftSide", 70, "LeftSide");
        Zone("RightSide", 80, "RightSide");
        Zone("Object", 90).AddComponent<Object_Player_Collision>();
        GameObject toilet = Zone("Toilette", 100);
        Sound_Toilett flush = toilet.AddComponent<Sound_Toilett>();
        flush.audioSource = toilet.AddComponent<AudioSource>();
        flush.audioClip = Clip("Spuelung");
        // Feuer has no Collider, so unlike the zones it triggers nothing.
        GameObject fire = Make("Feuer", null, 105);
        SoundCon_Fire crackle = fire.AddComponent<SoundCon_Fire>();
        crackle.audioSource = fire.AddComponent<AudioSource>();
        crackle.audioClip = Clip("Feuer");

        // The tool ids are 11 to 13; the coffee items below use 1 to 5.
        Tool key = Item("Schluessel", 11);
        Tool card = Item("Karte", 12);
        Tool screwdriver = Item("Schraubenzieher", 13);
        SpawnCon_Tools toolSpawner = Make("SpawnCon_Tools").AddComponent<SpawnCon_Tools>();
        // Each tool pickup is a zone at x 0 taken out of the scene as a prefab; key, card and
        // screwdriver are listed in the same order as the spawn points at x 110, 120 and 130.
        toolSpawner.toolPrefab = new[] { key, card, screwdriver }.Select(tool => Engine.Prefab(Pickup(tool))).ToArray();
        toolSpawner.toolSpawns = new[] { 110, 120, 130 }.Select(x => Make("ToolSpawn", null, x).transform).ToArray();

        // The door takes the key, the card door takes the card, and the gate takes the
        // screwdriver.
        DoorController door = Zone("Tuer", 140).AddComponent<DoorController>();
        door.key = key;
        door.audioClip = Clip("Tuer");
        DoorTeleporterContorller doorCon = Zone("TuerCon", 150).AddComponent<DoorTeleporterContorller>();
        doorCon.key = card;
        doorCon.con = Make("Con", null, 150);
        // Bubble makes it hidden and the next line shows it again, so it starts visible with this
        // text; as loading is still set, the activation awakens nothing yet.
        doorCon.textBubble = Bubble("TuerConBlase", "Ohne Karte geht die Tuer nicht auf.");
        doorCon.textBubble.SetActive(true);
        GameObject gateObject = Zone("Tor", 160);
        Teleporter_Gate_Controller gate = gateObject.AddComponent<Teleporter_Gate_Controller>();
        gate.key = screwdriver;
        gate.text = "Das Tor klemmt.";
        gate.textBubble = Bubble("TorBlase");
        gate.onTriggerText = Make("TorText", gateObject);
        gate.onTriggerText.AddComponent<TextMesh>().text = "Oeffnen (E)";
        gate.meshOne = Make("TorZu", gateObject);
        gate.meshTwo = Make("TorOffen", gateObject);
        gate.audioClip = Clip("Tor");
        // It shares x 160 with the gate, so the hero touches both at once; the exit at x 185 has
        // no collider.
        Teleporter_Controller teleporter = Zone("Teleporter", 160).AddComponent<Teleporter_Controller>();
        teleporter.exit = Make("Ausgang", null, 185).transform;
        teleporter.animator = hero.GetComponent<Animator>();
        teleporter.audioClip = Clip("Teleport");
        gate.teleporter = teleporter.gameObject;
        // The lift and Railblock likewise share x 170.
        AufzugController lift = Zone("Aufzug", 170).AddComponent<AufzugController>();
        lift.aufzug = true;
        lift.up = true;
        Zone("Railblock", 170, "Railblock");

        // Ids are the index plus one, Tasse 1 through Zucker 5. These pickups are not passed to
        // Engine.Prefab, so they stay in the scene as live trigger zones at x 0, and the same
        // objects serve as the spawner's prefabs and as the machine's item list.
        GameObject[] coffee = new[] { "Tasse", "Filter", "Wasser", "Milch", "Zucker" }.Select((name, i) => Pickup(Item(name, i + 1))).ToArray();
        SpawnCon_Coffee coffeeSpawner = Make("SpawnCon_Coffee").AddComponent<SpawnCon_Coffee>();
        coffeeSpawner.coffeePrefab = coffee;
        // Six spawn points, x 190 to 240, for five items.
        coffeeSpawner.coffeeSpawns = Enumerable.Range(0, 6).Select(i => Make("CoffeeSpawn", null, 190 + 10 * i).transform).ToArray();
        GameObject machineObject = Zone("KaffeeMaschiene", 250);
        KaffeeMaschiene machine = machineObject.AddComponent<KaffeeMaschiene>();
        machine.inventory = tools;
        machine.beans = beans;
        machine.kaffeeItems = coffee;
        // Both text arrays follow the item order: index 0 gives "Tasse einfuellen (E)" and "Tasse!
        // Genau das fehlt.".
        machine.kaffeItemBeschreibung = coffee.Select(item => item.name + " einfuellen (E)").ToArray();
        machine.kaffeeBubbleText = coffee.Select(item => item.name + "! Genau das fehlt.").ToArray();
        machine.activeBubbleText = new[] { "Ohne Kaffee geht hier nichts.", "Zehn Bohnen und fuenf Zutaten...", "...bevor die Zeit ablaeuft.", "Also los!" };
        machine.eqippedItem = itemUI;
        machine.bubble = Bubble("KaffeeBlase");
        machine.popupText = Make("KaffeePopup", machineObject).AddComponent<TextMesh>();
        // One checklist image per item, named like "Haken Tasse", in the same order.
        machine.checklist = coffee.Select(item => Make("Haken " + item.name).AddComponent<Image>()).ToArray();
        machine.check = new Sprite { name = "Haken" };
        machine.audioClip = Clip("Kaffee");
        machine.checkBox = Clip("Abhaken");
        SpawnCon_Hideout hideouts = Make("SpawnCon_Hideout").AddComponent<SpawnCon_Hideout>();
        hideouts.hideoutPrefab = Engine.Prefab(Make("Versteck"));
        hideouts.transforms = new[] { 260, 270, 280 }.Select(x => Make("HideoutSpawn", null, x).transform).ToArray();
        Zone("RailblockW", 290, "RailblockW");
        Zone("RailblockS", 300, "RailblockS");

        GameManager manager = Make("GameManager").AddComponent<GameManager>();
        // A countdown of three minutes.
        manager.secondsLeft = 180;
        manager.kaffeeMaschiene = machine;
        manager.beans = beans;
        manager.textDisplay = Label("Countdown", null).gameObject;
        manager.counterText = Label("Bohnen", null);
        manager.Sprechblase = sprechblase;
        // These are plain objects for the manager, separate from the Lose and Win scenes that
        // EndPanel builds.
        manager.WinPanel = Make("WinPanel");
        manager.LosePanel = Make("LosePanel");
        manager.PausePanel = Make("PausePanel");
        // The pause and confirm buttons are children of their panels, so Click reaches them only
        // while the panel is active. Forfeit, No and Start get no listener here; manager.no and
        // m_No are the same button.
        manager.m_Forfeit = Button("Forfeit", manager.PausePanel);
        manager.Restart = Button("Restart", manager.PausePanel, scenes.Restart).gameObject;
        Button("Menue", manager.PausePanel, scenes.Menue);
        manager.SurePanel = Make("SurePanel");
        manager.yes = Button("Yes", manager.SurePanel, scenes.Yes).gameObject;
        manager.m_No = Button("No", manager.SurePanel);
        manager.no = manager.m_No.gameObject;
        manager.Info = Make("Info");
        manager.m_Start = Button("Start", manager.Info);
    }

    /// <summary>
    /// Every object stands at y 0 in lane z 10. A child keeps its own x rather than one offset from
    /// its parent, because the stub's transform has no local position: the gate's TorText sits at x
    /// 0, not 160.
    /// </summary>
    private static GameObject Make(string name, GameObject parent = null, float x = 0, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, 0, 10);
        go.transform.parent = parent?.transform;
        return go;
    }

    /// <summary>
    /// A trigger box in lane 10 that the player (2 wide, 4 high) touches within 3 units along x and 7 along y.
    /// </summary>
    private static GameObject Zone(string name, float x, string tag = "Untagged")
    {
        // Overlap needs twice the gap on each axis to be under the sum of the sizes: on x, |dx| *
        // 2 < 4 + 2 gives |dx| < 3. Zones 10 apart therefore never reach the hero together unless
        // they share an x.
        GameObject go = Make(name, null, x, tag);
        Collider collider = go.AddComponent<Collider>();
        collider.isTrigger = true;
        collider.size = new Vector3(4, 10, 4);
        return go;
    }

    private static Text Label(string name, GameObject parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    /// <summary>
    /// A speech bubble with its text, hidden until a script shows it.
    /// </summary>
    private static GameObject Bubble(string name, string text = "")
    {
        // The text label is the bubble's child, named with "Text" after the bubble's name; the
        // host's display skips an empty text.
        GameObject bubble = Make(name);
        Label(name + "Text", bubble).text = text;
        // Hidden during loading, the bubble and its label are passed over by Find and by the
        // host's display until a script shows them.
        bubble.SetActive(false);
        return bubble;
    }

    private static Button Button(string name, GameObject parent, Action click = null)
    {
        Button button = Make(name, parent).AddComponent<Button>();
        // Without a click action the button gets no listener here.
        if (click != null)
        {
            button.onClick.AddListener(click);
        }
        return button;
    }

    private static void Sound()
    {
        // Intro, Game, Lose and Win each get one SoundManager with its own AudioSource; Menu gets
        // none.
        GameObject sound = Make("SoundManager");
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundManager>();
    }

    private static GameObject EndPanel(string name, out GameObject menue)
    {
        Sound();
        SceneController scenes = Make("SceneController").AddComponent<SceneController>();
        GameObject panel = Make(name);
        // Again calls SceneSwitch and Menue calls Menue, both on this scene's own SceneController.
        Button("Again", panel, scenes.SceneSwitch);
        menue = Button("Menue", panel, scenes.Menue).gameObject;
        return panel;
    }

    private static Tool Item(string name, int objectId)
    {
        // Tools are made in code as assets; the blank sprite carries the tool's name.
        Tool tool = ScriptableObject.CreateInstance<Tool>();
        tool.name = name;
        tool.objectId = objectId;
        tool.sprite = new Sprite { name = name };
        return tool;
    }

    private static GameObject Pickup(Tool tool)
    {
        // Made at x 0; the tools are then taken out of the scene as prefabs, while the coffee
        // items stay in it.
        GameObject go = Zone(tool.name, 0);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<ToolObject>().tool = tool;
        return go;
    }

    private static AudioClip Clip(string name)
    {
        // A blank clip whose name alone shows, in the host's sound list, once an AudioSource plays
        // it.
        return new AudioClip { name = name };
    }
}
