/*
 * Builds the objects of one scene by name; Program hands Build to Engine.sceneLoader, and
 * Engine.Load calls it once the previous scene's objects are cleared. Each GameObject adds itself
 * to Engine.objects when constructed, so creating it is enough to put it in the scene, and the
 * scripts get their references assigned here. The UI scenes get their script plus the panels it
 * toggles, and every other name gets the level rig. Awake and Start run on the next Engine.Frame,
 * after everything here is in place.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes of the build, made as Unity would load them: the objects each script finds or is
/// handed.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The order matters because Application.LoadLevel(int) and Application.loadedLevel index into
    /// this array through Engine.levels: index 0 is the splash scene that Program loads first, and
    /// "Level1" is index 3.
    /// </summary>
    public static readonly string[] Levels = { "UISplashScreen", "UIMainMenu", "UILevelSelection",
        "Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8", "Level9", "Level10" };

    /// <summary>
    /// Every name other than the three UI scenes builds a level, and only "Level1" gets the finish,
    /// so "Level7" or any unknown name builds a level without one.
    /// </summary>
    public static void Build(string scene)
    {
        Console.WriteLine("== " + scene);
        if (scene == "UISplashScreen")
            Make(scene).AddComponent<UISplashScreen>();
        else if (scene == "UIMainMenu")
            MainMenu();
        else if (scene == "UILevelSelection")
            LevelSelection();
        else
            Level(scene == "Level1");
    }

    /// <summary>
    /// An object that is inactive, or sits under an inactive parent, stays in Engine.objects but is
    /// skipped by Engine.Frame, Physics and GameObject.Find until it is switched on.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.SetActive(active);
        return o;
    }

    static void MainMenu()
    {
        UIMainMenu menu = Make("UIMainMenu").AddComponent<UIMainMenu>();
        menu.gamePanel = Make("GamePanel");
        menu.exitPanel = Make("ExitPanel", null, false);
    }

    static void LevelSelection()
    {
        UILevelSelection selection = Make("UILevelSelection").AddComponent<UILevelSelection>();
        selection.totalLevels = 10;
        selection.levelsSelection = Make("Levels");
        for (int i = 1; i <= 10; i++)
        {
            GameObject level = Make("Level" + i, selection.levelsSelection);
            // Level 1 is never locked: the script only ever takes the locks of levels 2 and up off.
            Make("Lock", level, i > 1);
            Make("Selected", level, false);
        }
        selection.loadingScreen = Make("Loading", null, false);
    }

    /// <summary>Level1 to Level10: the panels and controls, the rig, the parking, the barrier, and
    /// Level1's finish. Nothing overlaps at the start.</summary>
    static void Level(bool withFinish)
    {
        UINController ui = Make("UINController").AddComponent<UINController>();
        ui.gamePlay = Make("GamePlay");
        ui.gamePaused = Make("GamePaused", null, false);
        foreach (string name in new[] { "Buttons", "Steering1", "Accelerometer", "On" })
        {
            GameObject button = Make(name, ui.gamePaused);
            button.AddComponent<Image>();
            button.AddComponent<Button>();
        }
        ui.levelCompleted = Make("LevelCompleted", null, false);
        ui.levelFailed = Make("LevelFailed", null, false);
        // UINController.Start switches on the control that the player chose.
        ui.steering = Make("Steering", null, false);
        ui.buttonleft = Make("ButtonLeft", null, false);
        ui.buttonRight = Make("ButtonRight", null, false);
        ui.BackCam = Make("BackCam", null, false);
        ui.leftCam = Make("LeftCam", null, false);
        ui.rightCam = Make("RightCam", null, false);
        ui.musicImages = new[] { new Sprite { name = "MusicOn" }, new Sprite { name = "MusicOff" } };
        GameController cameras = Make("GameController").AddComponent<GameController>();
        cameras.backCam = ui.BackCam.AddComponent<Camera>();
        cameras.leftCam = ui.leftCam.AddComponent<Camera>();
        cameras.rightCam = ui.rightCam.AddComponent<Camera>();

        // The tractor spans z -2 to 2 and the front box spans 2 to 3. Overlaps compares the 2.5
        // gap with the 2.5 reach using a strict less-than, so the two only touch and raise no
        // trigger at the start.
        GameObject tractor = Box("Tractor_01", null, Vector3.zero, new Vector3(2, 2, 4), false);
        tractor.AddComponent<Rigidbody>();
        Box("front", tractor, new Vector3(0, 0, 2.5f), Vector3.one, true).tag = "front";
        Box("back", tractor, new Vector3(0, 0, -2.5f), Vector3.one, true).tag = "back";
        GameObject trailer = Box("trailor", null, new Vector3(0, 0, -10), new Vector3(2, 2, 6), false);
        trailer.AddComponent<Rigidbody>();
        HingeJointScript hitch = trailer.AddComponent<HingeJointScript>();
        hitch.connectedBody = tractor;
        hitch.rectangle1 = Make("HitchMarker");
        // The parking trigger spans x 17 to 23, far from the tractor's -1 to 1, so it fires only
        // once the rig is moved into it.
        GameObject parkingBox = Box("Parking", null, new Vector3(20, 0, 0), new Vector3(6, 4, 10), true);
        parkingBox.tag = "TrailorCollider";
        parkingBox.AddComponent<parking>();
        parkingBox.AddComponent<sample>();
        // The barrier is not a trigger, so a pair that includes it gets OnCollisionEnter unless
        // the other box is a trigger.
        Box("Barrier", null, new Vector3(-20, 0, 0), new Vector3(4, 4, 4), false).AddComponent<BarrierScript>();
        if (withFinish)
            Box("Finish", null, new Vector3(0, 0, 30), new Vector3(6, 4, 6), true)
                .AddComponent<level1completion>().LevelCompleted = ui.levelCompleted;
    }

    static GameObject Box(string name, GameObject parent, Vector3 position, Vector3 size, bool trigger)
    {
        GameObject o = Make(name, parent);
        o.transform.localPosition = position;
        BoxCollider box = o.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return o;
    }
}
