using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one shared scene, so tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a fresh profile through example/'s host, as a player and the game's other scripts would.
public abstract class Play
{
    readonly StringWriter printed = new StringWriter();

    protected Play()
    {
        PlayerPrefs.entries.Clear();
        AudioListener.pause = false;
        Screen.width = 800;
        Screen.height = 480;
        GamePlayScript.life = 5;
        collisionEntered.currentLevelScore = 0;
        Console.SetOut(printed);
    }

    // Level scene n on a later play, with the intro over and the run started.
    protected static void Start(int scene = 4)
    {
        PlayerPrefs.SetInt("first", 1);
        Level.Load(scene);
        Do("wait 4");
    }

    // The commands in turn; false once the run has left for the main menu.
    protected static bool Do(params string[] commands)
    {
        return commands.All(Level.Do);
    }

    // What was printed since the last look.
    protected string Printed()
    {
        string text = printed.ToString();
        printed.GetStringBuilder().Clear();
        return text;
    }

    protected static string Drawn { get { return string.Join("|", GUI.drawn.Select(d => d.Key)); } }
    protected static bool Shown(string name) { return GameObject.Find(name) != null; }
    protected static int Pref(string key) { return PlayerPrefs.GetInt(key, -1); }
}
