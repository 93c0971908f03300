using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with the prefs cleared, and reads what the game printed.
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
        Engine.sceneLoader = name => loaded = name;
        Console.SetOut(output);
    }

    public void Dispose() => Console.SetOut(console);
}
