using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a fresh run of the start (example/) on its own saved-data folder: the game's statics
/// as the program loads them, then Game.Boot; commands go through Game.Run and return what printed.
/// </summary>
public abstract class GameTest : IDisposable
{
    static readonly TextWriter console = Console.Out;
    static readonly (FieldInfo field, object value)[] statics = typeof(AdsManager).Assembly.GetTypes()
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, f.GetValue(null))).ToArray();
    readonly StringWriter output = new StringWriter();
    readonly string data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
    protected string booted;

    protected GameTest() { Restart(); }

    /// <summary>Quits and starts the program again on the same saved data.</summary>
    protected void Restart()
    {
        Engine.Reset();
        foreach ((FieldInfo field, object value) in statics) field.SetValue(null, value);
        Application.persistentDataPath = data;
        Console.SetOut(output);
        int from = output.GetStringBuilder().Length;
        Game.Boot();
        booted = output.ToString().Substring(from);
    }

    protected string Run(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string command in commands) Game.Run(command);
        return output.ToString().Substring(from);
    }

    /// <summary>Runs a call into the game and returns what it printed.</summary>
    protected string Run(Action call)
    {
        int from = output.GetStringBuilder().Length;
        call();
        return output.ToString().Substring(from);
    }

    /// <summary>The lines `show` prints.</summary>
    protected string[] Show() { return Run("show").Split(Environment.NewLine); }

    protected static int Cash { get { return CostsManager.GetAvaliableCash(); } }

    protected string ToGamePlay() { return Run("click MenuHandler OnPlayButton", "wait 2.2"); }

    public void Dispose()
    {
        Engine.Reset();
        Console.SetOut(console);
        if (Directory.Exists(data)) Directory.Delete(data, true);
        Assert.DoesNotContain("[exception]", output.ToString());
    }
}
