// The engine's part, for a console: loads a scene, runs its frames, takes the player's keys and
// button presses from standard input, and prints the screen as text after each line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each input line is a number of seconds to run, a KeyCode name to press for one frame, or the
/// name of a public script method to call as a button would; the screen is printed once at the
/// start and after every line.
/// </summary>
static class Program
{
    /// <summary>
    /// The last printed state of each object, in the part order that State gives; Print compares
    /// against it so that only changes appear.
    /// </summary>
    static readonly Dictionary<GameObject, string[]> shown = new Dictionary<GameObject, string[]>();
    static int level;

    static int Main(string[] args)
    {
        // A first argument that is not an integer, such as "navy=2", leaves the index at 1. Every
        // argument holding '=' becomes an int PlayerPrefs entry before the scene opens, so "3
        // navy=2" opens build index 3 with navy at 2.
        var index = args.Length > 0 && int.TryParse(args[0], out var first) ? first : 1;
        foreach (var pair in args.Where(arg => arg.Contains('=')).Select(arg => arg.Split('=')))
            PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
        // A build index with no scene ends the program with exit code 1.
        if (!Scenes.Open(index))
            return 1;
        Print();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0)
                continue;
            Console.WriteLine("> " + line);
            // Numbers are read with the invariant culture, so "2.5" means two and a half seconds
            // in any locale. It runs 1 s and prints, runs 1 s and prints, then runs the last 0.5 s
            // (25 frames) before the print below. A value of 1 or less skips the loop.
            if (float.TryParse(line, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
            {
                // A long run shows the screen after each second of it, and at its end.
                for (; seconds > 1 && !Engine.quit; seconds--)
                {
                    Scenes.Run(1);
                    Print();
                }
                Scenes.Run(seconds);
            }
            else if (Enum.TryParse<KeyCode>(line, out var key) && Enum.IsDefined(key))
            {
                Engine.Press(key);
                Engine.Frame();
            }
            else if (!Scenes.Click(line))
                Console.WriteLine("No button calls " + line);
            Print();
        }
        return 0;
    }

    /// <summary>Each object that changed since the last print, with what changed.</summary>
    static void Print()
    {
        Console.WriteLine(FormattableString.Invariant($"[{Time.time:F2} s]"));
        // A new scene has new objects, so the old record is dropped and every object prints in
        // full.
        if (Application.loadedLevel != level)
        {
            shown.Clear();
            level = Application.loadedLevel;
        }
        // ToList takes a copy because shown is changed inside the loop.
        foreach (var gone in shown.Keys.Except(Engine.objects).ToList())
        {
            Console.WriteLine("  " + gone.name + ": gone");
            shown.Remove(gone);
        }
        foreach (var obj in Engine.objects)
        {
            var now = State(obj);
            // An object seen for the first time is compared against all nulls, so each of its
            // non-null parts prints.
            var before = shown.GetValueOrDefault(obj) ?? new string[now.Length];
            // Null parts, which stand for a missing sound or animation, are never printed.
            var changed = now.Where((part, i) => part != null && part != before[i]).ToArray();
            if (changed.Length > 0)
                Console.WriteLine("  " + obj.name + ": " + string.Join("; ", changed));
            shown[obj] = now;
        }
    }

    /// <summary>
    /// Always four parts in a fixed order, which Print relies on when it compares by index:
    /// visibility, size or world placement, sound, and the last animation played.
    /// </summary>
    static string[] State(GameObject obj)
    {
        var sound = obj.GetComponent<AudioSource>();
        var animation = obj.GetComponent<Animation>()?.playing;
        return new[]
        {
            obj.activeSelf ? "shown" : "hidden",
            obj.transform is RectTransform rect ? "size " + rect.sizeDelta.x + "x" + rect.sizeDelta.y : "at " + obj.transform.position + " facing " + obj.transform.forward,
            sound == null ? null : sound.isPlaying ? "sound playing" : "sound stopped",
            animation == null ? null : "animation " + animation,
        };
    }
}
