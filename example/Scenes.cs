using System;
using UnityEngine;

/// <summary>
/// The scenes of the build, made as Unity would load them: the objects each script finds or is
/// handed.
/// </summary>
public static class Scenes
{
    public static readonly string[] Levels = { "UISplashScreen", "UIMainMenu", "UILevelSelection",
        "Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8", "Level9", "Level10" };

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
            Console.WriteLine(scene + " isn't built yet");
    }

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
}
