/*
 * Drives level scene 3 through the GameTest helpers. Each test starts a round or loads the scene,
 * places the player with MoveTo or Visit so that trigger colliders register, and feeds keys
 * through Scenes. It then checks which objects are active, the inventory fields, the clip names on
 * the audio sources, or positions. Several tests step out to x 0 between two visits, so that the
 * second visit enters a trigger anew rather than staying inside it.
 */
using System.Linq;
using DalroNia;
using TalsaRia;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class LevelTests : GameTest
{
    [Fact]
    public void SpaceOrGTakesAToolSwapsItForTheCarriedOneAndQDropsIt()
    {
        StartRound();
        Tool_Inventory inventory = Hero.GetComponent<Tool_Inventory>();
        Image itemUI = GameObject.Find("ItemUI").GetComponent<Image>();
        ToolObject key = Tool("Schluessel");
        ToolObject card = Tool("Karte");
        // Carry visits the tool and presses space, so afterwards Schluessel is equipped, its scene
        // object is hidden and the ItemUI image shows its sprite.
        Carry("Schluessel");
        Assert.Same(key.gameObject, inventory.equipped);
        Assert.False(key.gameObject.activeSelf);
        Assert.True(itemUI.enabled);
        Assert.Same(key.tool.sprite, itemUI.sprite);
        // With Schluessel held, g at Karte swaps them: Karte becomes equipped and Schluessel
        // reappears at Karte's x.
        Visit(card);
        Scenes.Press("g");
        Assert.Same(card.gameObject, inventory.equipped);
        Assert.True(key.gameObject.activeSelf);
        Assert.Equal(card.transform.position.x, key.transform.position.x);
        // q drops the held Karte 4 units above the player's y, clears equipped and turns the item
        // image off.
        Scenes.Press("q");
        Assert.Null(inventory.equipped);
        Assert.True(card.gameObject.activeSelf);
        Assert.Equal(Hero.transform.position.y + 4, card.transform.position.y);
        Assert.False(itemUI.enabled);
    }

    [Fact]
    public void TheDoorOpensWithItsKeyAloneAndPlaysItsSound()
    {
        StartRound();
        DoorController door = Get<DoorController>();
        // e at the door, first with nothing held and then with Karte, must leave it active; only
        // Schluessel opens it.
        Visit(door);
        Scenes.Press("e");
        Carry("Karte");
        Visit(door);
        Scenes.Press("e");
        Assert.True(door.gameObject.activeSelf);
        Carry("Schluessel");
        Visit(door);
        Scenes.Press("e");
        Assert.False(door.gameObject.activeSelf);
        // The door's sound goes through the PublicAudioPlayer object, so its clip name is what
        // gets checked.
        Assert.Equal("Tuer", Source("PublicAudioPlayer").clip.name);
    }

    [Fact]
    public void TheConAndTheGateOpenOnceWithTheirKeys()
    {
        StartRound();
        DoorTeleporterContorller doorCon = Get<DoorTeleporterContorller>();
        Teleporter_Gate_Controller gate = Get<Teleporter_Gate_Controller>();
        // With Karte held, e at the gate leaves the teleporter inactive, while at the con the same
        // card activates con and hides its text bubble.
        Carry("Karte");
        Visit(gate);
        Scenes.Press("e");
        Assert.False(gate.teleporter.activeSelf);
        Visit(doorCon);
        Scenes.Press("e");
        Assert.True(doorCon.con.activeSelf);
        Assert.False(doorCon.textBubble.activeSelf);
        // With Schraubenzieher held, e at the gate activates the teleporter, turns meshOne and the
        // trigger text off, and turns meshTwo on.
        Carry("Schraubenzieher");
        Visit(gate);
        Scenes.Press("e");
        Assert.True(gate.teleporter.activeSelf);
        Assert.False(gate.meshOne.activeSelf || gate.onTriggerText.activeSelf);
        Assert.True(gate.meshTwo.activeSelf);
        Assert.Equal("Tor", Source("PublicAudioPlayer").clip.name);
        Collider collider = gate.GetComponent<Collider>();
        // A second e at the opened gate ends with its collider disabled, which is how opening only
        // once is observed.
        Scenes.Press("e");
        Assert.False(collider.enabled);
    }

    [Fact]
    public void ETakesThePlayerThroughTheTeleporterToItsExit()
    {
        StartRound();
        Teleporter_Controller teleporter = Get<Teleporter_Gate_Controller>().teleporter.GetComponent<Teleporter_Controller>();
        // The teleporter is switched on by hand, so this test does not depend on the gate
        // sequence.
        teleporter.gameObject.SetActive(true);
        Visit(teleporter);
        Scenes.Press("e");
        // e at the teleporter moves the player to the exit's x, sets the OnTeleport animator value
        // and plays Teleport on the second public audio player.
        Assert.Equal(teleporter.exit.position.x, Hero.transform.position.x);
        Assert.Equal(true, teleporter.animator.values["OnTeleport"]);
        Assert.Equal("Teleport", Source("PublicAudioPlayerII").clip.name);
    }

    [Fact]
    public void WMovesThePlayerByTheKindsOffsetAndAStaircaseAlsoByALane()
    {
        StartRound();
        CharacterController character = Hero.GetComponent<CharacterController>();
        // The scene's own lift, entered in lane 10, raises the player to y 40 on w.
        Visit(Get<AufzugController>());
        Scenes.Press("w");
        Assert.Equal(40, Hero.transform.position.y);
        // Each case builds a lift at x 400. The staircase case expects x 410, y 20 and lane 10;
        // the plain case expects x 400, y 0 and lane 17.
        foreach ((bool staircase, float x, float y) in new[] { (true, 410f, 20f), (false, 400f, 0f) })
        {
            GameObject go = new GameObject();
            // The object stays inactive until staircase and up are set, so the lift is switched on
            // only once it is fully set up.
            go.SetActive(false);
            go.transform.position = new Vector3(400, 0, 10);
            Collider trigger = go.AddComponent<Collider>();
            trigger.isTrigger = true;
            AufzugController lift = go.AddComponent<AufzugController>();
            lift.staircase = staircase;
            lift.up = true;
            go.SetActive(true);
            MoveTo(400);
            Scenes.Press("w");
            // The 0.1 tolerance allows for float error in the moved x.
            Assert.Equal(x, Hero.transform.position.x, 0.1);
            Assert.Equal(y, Hero.transform.position.y);
            Assert.Equal(staircase ? 10 : 17, character.rail);
            // The built lift is destroyed, so the next case's lift at the same x is the only one
            // there.
            Object.Destroy(go);
        }
    }

    [Fact]
    public void CoffeeItemsToolsAndHideoutsStandAtDistinctSpawnPoints()
    {
        // Load without Start, so placement is checked right after the scene loads.
        Load(3);
        SpawnCon_Coffee coffee = Get<SpawnCon_Coffee>();
        SpawnCon_Tools tools = Get<SpawnCon_Tools>();
        SpawnCon_Hideout hideouts = Get<SpawnCon_Hideout>();
        float[] coffeeAt = coffee.coffeePrefab.Select(item => item.transform.position.x).ToArray();
        // Coffee items are ToolObjects too, so their x values are removed with Except to leave the
        // plain tools.
        float[] toolsAt = Object.FindObjectsOfType<ToolObject>().Select(tool => tool.transform.position.x).Except(coffeeAt).ToArray();
        float[] hideoutsAt = Object.FindObjectsOfType<Transform>().Where(t => t.gameObject.name == "Versteck").Select(t => t.position.x).ToArray();
        // Intersect drops duplicate x values. If two items stood on one spawn point, the count
        // would fall below 5, 3 or 2, which is why these counts prove distinct points.
        Assert.Equal(5, coffeeAt.Intersect(coffee.coffeeSpawns.Select(spawn => spawn.position.x)).Count());
        Assert.Equal(3, toolsAt.Intersect(tools.toolSpawns.Select(spawn => spawn.position.x)).Count());
        Assert.Equal(2, hideoutsAt.Intersect(hideouts.transforms.Select(spawn => spawn.position.x)).Count());
    }

    [Fact]
    public void PickupsFillTheLowestFreeSlotUnlessAllAreFullAndCollectablesTheirOwn()
    {
        StartRound();
        Inventory inventory = Hero.GetComponent<Inventory>();
        CollectableObject collectable = Get<CollectableObject>();
        PickUpItem pickUp = Get<PickUpItem>();
        Visit(collectable);
        // The collectable lands in slot 2, whatever the state of slots 0 and 1, and its scene
        // object is removed.
        Assert.Same(collectable.collectable.sprite, inventory.inventorySlots[2].GetComponentInChildren<Image>().sprite);
        Assert.Null(GameObject.Find("CollectableObject"));
        // With slots 0 and 1 marked full, the pickup is not taken and stays in the scene.
        inventory.isInventoryFull[0] = inventory.isInventoryFull[1] = true;
        Visit(pickUp);
        Assert.NotNull(GameObject.Find("PickUpItem"));
        // Slot 1 is freed and the player leaves to x 0, so the next visit enters the pickup's
        // trigger again and fills slot 1.
        inventory.isInventoryFull[1] = false;
        MoveTo(0);
        Visit(pickUp);
        Assert.NotNull(inventory.inventorySlots[1].GetComponentInChildren<Image>());
        Assert.Null(GameObject.Find("PickUpItem"));
    }

    [Fact]
    public void HintsShowTheirTextsWhileThePlayerIsInsideAndHideAfterwards()
    {
        StartRound();
        TextBubbleTrigger sign = Get<TextBubbleTrigger>();
        TriggerCollider hint = Get<TriggerCollider>();
        GameObject pickMeUp = Get<PickMeUpText>().GetComponentInChildren<TextMesh>().gameObject;
        Visit(sign);
        // Inside the sign, its bubble is shown with the sign's own text; moving on to the hint
        // hides it and shows the hint's text in einschalten.
        Assert.True(sign.textBubble.activeSelf);
        Assert.Equal(sign.text, sign.textBubble.GetComponentInChildren<Text>().text);
        Visit(hint);
        Assert.False(sign.textBubble.activeSelf);
        Assert.Equal(hint.text, hint.einschalten.GetComponentInChildren<Text>().text);
        Visit(pickMeUp.transform.parent);
        Assert.True(pickMeUp.activeSelf);
        // 0.9 s after moving on to the PickMeUpText object, the hint is still shown.
        Scenes.Run(0.9f);
        Assert.True(hint.einschalten.activeSelf);
        // Only after leaving to x 0 do the hint and the pick-me-up text both go off within 0.1 s.
        MoveTo(0);
        Scenes.Run(0.1f);
        Assert.False(hint.einschalten.activeSelf || pickMeUp.activeSelf);
    }

    [Fact]
    public void EnteringTheFogFadesItOnce()
    {
        StartRound();
        FogOfWarController fog = Get<FogOfWarController>();
        Visit(fog);
        Scenes.Run(0.2f);
        // 0.2 s inside the fog bring the material alpha to at most 0.1; the upper bound carries a
        // small float margin.
        Assert.InRange(fog.renderer.material.color.a, 0, 0.1001f);
        // Alpha is reset to 1 and the fog is entered again. It stays at 1, showing that the fade
        // runs only once.
        fog.renderer.material.color = new Color(0, 0, 0, 1);
        MoveTo(0);
        Visit(fog);
        Assert.Equal(1, fog.renderer.material.color.a);
    }

    [Fact]
    public void PresenceFlagsFollowTheAreasThePlayerIsIn()
    {
        StartRound();
        RoomEdgesController edges = Hero.GetComponent<RoomEdgesController>();
        Object_Player_Collision presence = Get<Object_Player_Collision>();
        // x 70 is inside the left area only and x 80 inside the right area only.
        MoveTo(70);
        Assert.True(edges.IsPlayerOnLeftSide && !edges.IsPlayerOnRightSide);
        MoveTo(80);
        Assert.True(edges.IsPlayerOnRightSide && !edges.IsPlayerOnLeftSide);
        MoveTo(85);
        // At 26 units a second, 0.2 s of d from x 85 reach about x 90, inside the presence area;
        // 0.3 s more reach about x 98, past it.
        Scenes.Hold("d", 0.2f);
        Assert.True(presence.PlayerCollision);
        Scenes.Hold("d", 0.3f);
        Assert.False(presence.PlayerCollision);
    }

    [Fact]
    public void TheFirePlaysWhenTheSceneStartsAndTheToiletWhenThePlayerLeaves()
    {
        Load(3);
        // The fire is checked before Start, so it plays from the scene load on.
        Assert.True(Get<SoundCon_Fire>().audioSource.isPlaying);
        Scenes.Click("Start");
        Sound_Toilett toilet = Get<Sound_Toilett>();
        Visit(toilet);
        // The toilet stays silent while the player is at it and plays once the player has moved
        // away to x 0.
        Assert.False(toilet.audioSource.isPlaying);
        MoveTo(0);
        Assert.True(toilet.audioSource.isPlaying);
    }
}
