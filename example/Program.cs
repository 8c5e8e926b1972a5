/*
 * Reads commands from standard input one line at a time and applies each to a MapScene. The
 * commands are "reload", "wait s", "click field n", "press key", "release key", or the name of a
 * GameEntry instance method with an optional int. After each command it compares the new Describe
 * lines with the last ones and prints only the difference.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Runs the map scene on commands from standard input, one a line, and prints after each what a
/// player would see change: "+" for what appears, "-" for what goes.
/// </summary>
public class Program
{
    public static void Main()
    {
        var scene = new MapScene();
        List<string> shown = scene.Describe();
        // Against an empty list every line counts as new, so the whole first scene prints with
        // "+".
        Print(new List<string>(), shown);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Runs of spaces count as one, and blank lines are skipped without being echoed.
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line);
            try
            {
                // Run returns the scene to use next, which is a new one after "reload".
                scene = Run(scene, words);
            }
            catch (Exception e)
            {
                // A failing command prints its exception, and the scene is still described so that
                // partial changes show.
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
            List<string> now = scene.Describe();
            Print(shown, now);
            shown = now;
        }
        // The engine writes the PlayerPrefs when the program quits.
        PlayerPrefs.Save();
    }

    private static MapScene Run(MapScene scene, string[] words)
    {
        KeyCode key;
        string command = words[0];
        if (command == "reload")
        {
            // The new scene gets new objects, but static singletons such as GameZomSetting and
            // LevelController keep their state.
            return new MapScene();
        }
        if (command == "wait" && words.Length == 2)
        {
            scene.Wait(float.Parse(words[1]));
        }
        else if (command == "click" && words.Length == 3)
        {
            scene.Click(words[1], int.Parse(words[2]));
        }
        else if ((command == "press" || command == "release") && words.Length == 2 && Enum.TryParse(words[1], out key))
        {
            if (command == "press")
            {
                scene.Press(key);
            }
            else
            {
                scene.Release(key);
            }
        }
        else if (typeof(GameEntry).GetMethod(command, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance) != null)
        {
            // The argument must parse as an int, or int.Parse throws; with no argument null is
            // sent.
            scene.Send(command, words.Length > 1 ? (object)int.Parse(words[1]) : null);
        }
        else
        {
            Console.WriteLine("Unknown command or method: " + string.Join(" ", words));
        }
        return scene;
    }

    private static void Print(List<string> before, List<string> after)
    {
        // Each line of after removes one equal line from before, so duplicates count: before [a,
        // a] and after [a] print "- a".
        var gone = new List<string>(before);
        foreach (string line in after)
        {
            if (!gone.Remove(line))
            {
                Console.WriteLine("+ " + line);
            }
        }
        foreach (string line in gone)
        {
            Console.WriteLine("- " + line);
        }
    }
}
