using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts the game on its splash screen and runs the commands typed on standard input (see
/// README) until quit, the input's end or the game's own quit.
/// </summary>
public static class Program
{
    const float FrameTime = 1 / 30f;

    public static void Main()
    {
        Engine.levels = Scenes.Levels;
        Engine.sceneLoader = Scenes.Build;
        Application.LoadLevel(Scenes.Levels[0]);
        Engine.Frame(0);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            Run(line);
    }

    /// <summary>One command: wait S, click HANDLER [N], key NAME, move OBJECT X Y Z or show.</summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        switch (words[0])
        {
            case "wait":
                for (int frames = (int)Math.Round(Number(words[1]) / FrameTime); frames > 0 && !Engine.quit; frames--)
                    Engine.Frame(FrameTime);
                return;
            case "click":
                object value = words.Length > 2 ? int.Parse(words[2]) : null;
                foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy).ToList())
                    o.SendMessage(words[1], value);
                break;
            case "key":
                Input.keys.Add(Enum.Parse<KeyCode>(words[1]));
                Engine.Frame(FrameTime);
                Input.keys.Clear();
                return;
            case "move":
                GameObject.Find(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                break;
            case "show":
                Console.WriteLine(Application.loadedLevelName + ": " + string.Join(", ",
                    Engine.objects.Where(o => o.activeInHierarchy).Select(Describe)));
                return;
            default:
                Console.WriteLine("unknown command: " + line);
                return;
        }
        Engine.Frame(FrameTime);
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>Its path from the top of the scene, and a button's state.</summary>
    static string Describe(GameObject o)
    {
        string path = o.name;
        for (Transform t = o.transform.parent; t != null; t = t.parent)
            path = t.name + "/" + path;
        Button button = o.GetComponent<Button>();
        if (button == null)
            return path;
        return path + (button.interactable ? "" : " (not interactable)")
            + (button.image.overrideSprite ? " [" + button.image.overrideSprite.name + "]" : "");
    }
}
