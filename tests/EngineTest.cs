using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with the prefs cleared, builds scenes with the example's
/// builder, and reads what the game printed.
/// </summary>
public abstract class EngineTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();
    protected string loaded;

    protected EngineTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Engine.levels = Scenes.Levels;
        Engine.sceneLoader = name =>
        {
            loaded = name;
            Scenes.Build(name);
        };
        Console.SetOut(output);
    }

    /// <summary>Loads the scene and runs its first frame.</summary>
    protected void Open(string scene)
    {
        Application.LoadLevel(scene);
        Engine.Frame(0);
        Engine.Frame(0);
        loaded = null;
    }

    /// <summary>An object by its path from the top of the scene, active or not.</summary>
    protected static GameObject Object(string path)
    {
        string[] names = path.Split('/');
        Transform t = Engine.objects.First(o => o.name == names[0] && o.transform.parent == null).transform;
        foreach (string name in names.Skip(1))
            t = t.FindChild(name);
        return t.gameObject;
    }

    public void Dispose() => Console.SetOut(console);
}
