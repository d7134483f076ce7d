// Runs the game as the host does: a fresh data folder, scene 0 built by the host's code, typed commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    /// <summary>
    /// A new folder for each test instance keeps saved prefs from leaking between tests; Restart
    /// reuses the same folder.
    /// </summary>
    protected readonly string Data = Path.Combine(Path.GetTempPath(), "scooter-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        // The store's paying flag is static and outlives a test, so it is reset before the game
        // starts.
        Billing.Store.PayForTest(false);
        Game.Start(Data);
    }

    // Runs the command lines and returns what they printed.
    protected string Run(params string[] lines)
    {
        StringWriter output = new StringWriter();
        foreach (string line in lines) Game.Command(line, output);
        return output.ToString();
    }

    protected GuiRecord Drawn(string text)
    {
        // Needs an exact text match and gives null when nothing matches; tests assert on that
        // null.
        return EngineHost.Drawn.FirstOrDefault(r => r.Text == text);
    }

    protected bool Shows(string text)
    {
        // Matches a substring, unlike Drawn.
        return EngineHost.Drawn.Any(r => r.Text.Contains(text));
    }

    // Sets saved progress, then starts the game again on the same data folder, as a restart of the host does.
    protected void Restart(Action before = null)
    {
        if (before != null) before();
        Game.Start(Data);
        Run("frames 10");
    }

    protected static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>
    /// Unity names an instantiated prefab copy with the "(Clone)" suffix.
    /// </summary>
    protected static PlayerScript Player { get { return Find<PlayerScript>("PlayerPfb(Clone)"); } }
}
