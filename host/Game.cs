// The host's side of the engine: starts the game on a data folder and runs the typed commands of README.md.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Game
{
    public static void Start(string dataFolder)
    {
        EngineHost.Reset(dataFolder);
        Scenes.MakePrefabs();
        EngineHost.BuildScene = Scenes.Build;
        EngineHost.LoadSceneNow(0);
    }

    public static void Frames(int n)
    {
        // Stops early once the game asks to quit, so fewer than n frames may run.
        for (int i = 0; i < n && !EngineHost.QuitRequested; i++) EngineHost.Frame();
    }

    // Runs one command line; false once the game has ended (quit or Application.Quit).
    public static bool Command(string line, TextWriter output)
    {
        string[] a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return true;
        // The text after the command word, with inner spaces kept: "click  Play Now " gives "Play
        // Now".
        string rest = line.Trim().Substring(a[0].Length).Trim();
        switch (a[0])
        {
            case "quit":
                return false;
            case "frames":
                Frames(Int(a, 1, 1));
                break;
            case "click":
                // Takes the first drawn record that is an enabled Button whose trimmed text equals
                // rest; a disabled button with that text is reported as missing.
                GuiRecord button = EngineHost.Drawn.Find(r => r.Enabled && r.Kind == "Button" && r.Text.Trim() == rest);
                if (button == null) output.WriteLine("no enabled button \"" + rest + "\"");
                else ClickAt(button.Rect.center.x, button.Rect.center.y);
                break;
            case "clickat":
                ClickAt(Num(a, 1), Num(a, 2));
                break;
            case "drag":
                // drag x1 y1 x2 y2 [steps]: with the default 10, the mouse is held down at 11
                // points (t = 0, 0.1 … 1) for one frame each, then released at the end point for
                // one more frame.
                int n = Int(a, 5, 10);
                for (int i = 0; i <= n; i++)
                {
                    EngineHost.SetMouse(true, Mathf.Lerp(Num(a, 1), Num(a, 3), i / (float)n), Mathf.Lerp(Num(a, 2), Num(a, 4), i / (float)n));
                    Frames(1);
                }
                EngineHost.SetMouse(false, Num(a, 3), Num(a, 4));
                Frames(1);
                break;
            case "key":
                // Key names match case-insensitively; an unknown name makes Enum.Parse throw
                // ArgumentException.
                KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), a[1], true);
                EngineHost.SetKey(key, true);
                Frames(Int(a, 2, 1));
                EngineHost.SetKey(key, false);
                Frames(1);
                break;
            case "axis":
                // Both axes are held for the given frames, then zeroed without an extra frame,
                // unlike key.
                EngineHost.SetAxis("Horizontal", Num(a, 1));
                EngineHost.SetAxis("Vertical", Num(a, 2));
                Frames(Int(a, 3, 1));
                EngineHost.SetAxis("Horizontal", 0);
                EngineHost.SetAxis("Vertical", 0);
                break;
            case "screen":
                foreach (GuiRecord r in EngineHost.Drawn) output.WriteLine(r);
                break;
            default:
                output.WriteLine("unknown command: " + a[0]);
                break;
        }
        // A command that led the game to quit returns false here too, so the caller stops reading.
        return !EngineHost.QuitRequested;
    }

    // Press, release (a Button fires on it), then one frame drawn after what the release did.
    static void ClickAt(float x, float y)
    {
        EngineHost.SetMouse(true, x, y);
        Frames(1);
        EngineHost.SetMouse(false, x, y);
        Frames(2);
    }

    static float Num(string[] a, int i)
    {
        return float.Parse(a[i], CultureInfo.InvariantCulture);
    }

    static int Int(string[] a, int i, int fallback)
    {
        // The fallback covers only a missing argument; a present but non-numeric one throws
        // FormatException. Num has no fallback, so a missing value throws
        // IndexOutOfRangeException.
        return a.Length > i ? int.Parse(a[i], CultureInfo.InvariantCulture) : fallback;
    }
}
