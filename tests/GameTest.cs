using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a run of the game: a PlayerPrefs file of its own, the log captured, and a quit at
/// the end. Engine.Quit() in a test ends a run; the next scene load is the next start.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly string prefsFile = Path.GetTempFileName();
    readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        System.Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
        Console.SetOut(log);
    }

    /// <summary>
    /// What was logged since the last call.
    /// </summary>
    protected string TakeLog()
    {
        string text = log.ToString();
        log.GetStringBuilder().Clear();
        return text;
    }

    public void Dispose()
    {
        Engine.Quit();
        Console.SetOut(console);
        File.Delete(prefsFile);
    }
}
