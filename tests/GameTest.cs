/*
 * Runs the game from outside through the host's text commands: "click", "wait" and "key". Each
 * test gets a fresh instance, so the constructor clears saved prefs and captures console output
 * before any scene runs. Helpers then look objects up by name to check what is on screen. The
 * navigation helpers chain: the level screen is reached through the car screen, which is reached
 * through the start screen.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the host's commands, with prefs cleared and output captured.</summary>
public abstract class GameTest
{
    /// <summary>
    /// Holds everything written to the console since this test began; Printed searches it.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
        // Prefs are cleared before this runs, so nothing saved by an earlier test leaks into the
        // new run.
        Scenes.Register();
    }

    /// <summary>
    /// Runs the commands in the order given, for example "click playButtonClicked" then "wait 0.6".
    /// </summary>
    protected static void Do(params string[] commands)
    {
        foreach (var c in commands) Host.Run(c);
    }

    /// <summary>
    /// Splitting on '\n' leaves "\r" on Windows line endings, and TrimEnd drops it. For "a\r\nb\n"
    /// the pieces are "a\r", "b" and "", so Printed("a") is 1. Tests assert a count of 1 to show an
    /// action happened exactly once.
    /// </summary>
    protected int Printed(string line) => output.ToString().Split('\n').Count(l => l.TrimEnd() == line);
    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static bool Shown(string name) => GameObject.Find(name) != null;
    /// <summary>
    /// Throws NullReferenceException when no object has that name, because Find then returns null.
    /// </summary>
    protected static string TextOf(string name) => Find(name).GetComponent<Text>().text;
    protected static T Get<T>(string name) => Find(name).GetComponent<T>();
    /// <summary>
    /// A level counts as unlocked when its button is found but its lock is not. Only levels 1 to 10
    /// are checked.
    /// </summary>
    protected static int[] Unlocked() => Enumerable.Range(1, 10).Where(i => Shown("LevelButton" + i) && !Shown("Lock" + i)).ToArray();

    protected static void OpenCarScreen()
    {
        Host.Start();
        // The 0.6 second wait outlasts the "Loading" overlay, so the car screen is ready to use.
        Do("click playButtonClicked", "wait 0.6");
    }

    protected static void OpenLevelScreen()
    {
        OpenCarScreen();
        Do("click SelectButtonClicked", "wait 0.6");
    }

    protected static void LoadLevel(int level, int car = 0)
    {
        // Both prefs are written before the scene loads, so the GamePlay scene can read them while
        // loading.
        PlayerPrefs.SetInt("CurrentLevel", level);
        PlayerPrefs.SetInt("SelectedCar", car);
        Engine.Load("GamePlay");
    }

    protected static void PlayLevel(int level)
    {
        LoadLevel(level);
        Do("click OKObjectiveDialouge");
    }
}
