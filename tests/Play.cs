using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a fresh run of the start, driven by typed lines as a player would. A test fails if a
/// script threw on the way.
/// </summary>
public abstract class Play : IDisposable
{
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
        Host.Start();
    }

    /// <summary>Runs the lines and returns all that the run has printed so far.</summary>
    protected string Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Line(line);
        }
        return output.ToString();
    }

    protected static T Get<T>(string name) => Host.Find(name).GetComponent<T>();

    protected static bool Shown(string name) => Host.Find(name).activeInHierarchy;

    protected static string TextOf(string name) => Get<Text>(name).text;

    /// <summary>Rate us: logged, the game paused and the store page opened.</summary>
    protected void AssertRatesUs(string click)
    {
        Assert.Contains("screen \"Quit: Rate \"", Run(click));
        Assert.Equal(0, Time.timeScale);
        Assert.StartsWith("https://play.google.com/store/apps/details?id=", Application.url);
    }

    public void Dispose() => Assert.Empty(Runtime.errors);
}
