// The host's part of Unity for this project: it builds the level scene that GamePlayScript expects, as a Unity scene
// would hold it, runs frames of the player loop, and plays taps, clicks and the game's other scripts from typed
// commands, one a line. Start: dotnet run --project example [scene, 4 to 23]
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Hosts one level: Load builds the scene and runs its first frame, Do plays a command and then
/// reloads or stops as Application.levelToLoad asks, and Show prints what is on screen. Every step
/// drives the stub player loop in fixed frames.
/// </summary>
public static class Level
{
    // Seconds a frame: a binary fraction, so that time adds up exactly.
    public const float FrameTime = 1f / 16;
    /// <summary>
    /// The GamePlayScript of the scene built last. Each Load replaces it, and Do and Show read it.
    /// </summary>
    public static GamePlayScript script;

    /// <summary>
    /// Builds a scene object with its position relative to the parent, if there is one. A tappable
    /// object gets a 0.4 by 0.2 box that Physics.Raycast hits within 0.2 in x and 0.1 in y of its
    /// position, so pauseButton at (3, 2) takes taps for x from 2.8 to 3.2.
    /// </summary>
    static GameObject Make(string name, GameObject parent, float x, float y, bool active, bool tappable)
    {
        GameObject o = new GameObject(name);
        if (parent != null)
            o.transform.parent = parent.transform;
        o.transform.localPosition = new Vector3(x, y, 0);
        if (tappable)
            ((Collider)o.AddComponent(typeof(Collider))).size = new Vector3(0.4f, 0.2f, 0.2f);
        // Inactive objects, and every child of one, are skipped by Find, Raycast, Show and the
        // player loop.
        o.SetActive(active);
        return o;
    }

    // Builds level scene n afresh and runs its first frame.
    public static void Load(int scene)
    {
        // Every new GameObject adds itself to this list, so without clearing it the last scene's
        // objects would still be found, tapped and updated.
        PlayerLoop.objects.Clear();
        Application.loadedLevel = scene;
        // Set back to -1 so that Do does not load this scene a second time.
        Application.levelToLoad = -1;
        script = (GamePlayScript)new GameObject("GamePlay").AddComponent(typeof(GamePlayScript));
        // Kept only in PlayerLoop.objects, so a script can reach it by GameObject.Find("Label").
        new GameObject("Label");
        script.hcamera = (Camera)new GameObject("hcamera").AddComponent(typeof(Camera));
        script.pauseButton = Make("pauseButton", null, 3, 2, true, true);
        script.leaderBoard = Make("leaderBoard", null, 3, 1.5f, true, true);
        script.joystick = Make("joystick", null, -3, -2, true, false);
        script.joystick1 = Make("joystick1", null, 3, -2, true, false);
        script.loading = Make("loading", null, 1.5f, 0, false, false);
        script.helpDialog = Make("helpDialog", null, 0, 0, false, false);
        // Active itself, but hidden while helpDialog is inactive, because activeInHierarchy checks
        // every parent. Its world position is (0, -1).
        script.OkHelp = Make("OkHelp", script.helpDialog, 0, -1, true, true);
        GameObject panel = script.GameOverDialogue = Make("GameOverDialogue", null, 0, 0, false, false);
        panel.AddComponent(typeof(SpriteRenderer));
        // The panel's buttons start inactive themselves, so showing the panel alone does not show
        // them.
        script.Mainmenu = Make("Mainmenu", panel, -0.6f, -0.77f, false, true);
        script.Next = Make("Next", panel, 0.3846976f, -0.88f, false, true);
        script.Restart = Make("Restart", panel, 1.1f, -0.77f, false, true);
        script.Cashshow = Make("Cashshow", panel, 0, 0, false, false);
        script.Cashshow.AddComponent(typeof(TextMesh));
        script.Timeshow = Make("Timeshow", panel, 0, 0.3f, false, false);
        script.crashed = new Sprite { name = "crashed" };
        script.timeup = new Sprite { name = "timeup" };
        script.Completed = new Sprite { name = "Completed" };
        // On this first frame each fresh script gets Awake, Start, Update, a step of its
        // coroutines and OnGUI, in that order.
        PlayerLoop.Frame(FrameTime);
    }

    // A frame with the mouse pressed at that point, and one more that draws what the press brought up.
    static void Press(Vector3 point)
    {
        // The button counts as down for one frame only, so GetMouseButtonDown reports a single
        // press. The second frame refills GUI.drawn, so Show lists whatever the press opened.
        Input.mousePosition = point;
        Input.mouseDown = true;
        PlayerLoop.Frame(FrameTime);
        Input.mouseDown = false;
        PlayerLoop.Frame(FrameTime);
    }

    // Runs one command and prints what the screen then shows; false once the run has left for the main menu.
    public static bool Do(string command)
    {
        // Split into at most two parts, so the argument keeps its spaces: "click Main Menu" gives
        // arg "Main Menu".
        string[] words = command.Trim().Split(new[] { ' ' }, 2);
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "wait":
                // Runs frames until t reaches S. Because 1/16 adds up exactly, "wait 0.25" runs 4
                // frames and "wait 0.1" runs 2.
                for (float t = 0; t < float.Parse(arg, CultureInfo.InvariantCulture); t += FrameTime)
                    PlayerLoop.Frame(FrameTime);
                break;
            case "tap":
                // Finds only objects that are active in the hierarchy. Press uses the object's
                // world position as the mouse point, and the stub camera turns that into a ray at
                // the same x and y.
                GameObject target = GameObject.Find(arg);
                if (target == null)
                    Console.WriteLine("no " + arg + " on screen");
                else
                    Press(target.transform.position);
                break;
            case "click":
                // Reads the buttons from the last frame's OnGUI and presses the centre of the
                // first match: a button at Rect(300, 180, 200, 50) is pressed at (400, 205).
                Rect[] buttons = GUI.drawn.Where(d => d.Key == "button " + arg).Select(d => d.Value).ToArray();
                if (buttons.Length == 0)
                    Console.WriteLine("no button " + arg + " on screen");
                else
                    Press(new Vector3(buttons[0].x + buttons[0].width / 2, buttons[0].y + buttons[0].height / 2, 0));
                break;
            case "end":
                script.SetGameOverWithCrash(int.Parse(arg));
                break;
            case "coins":
                // SendMessage calls Coin_Tick on any component of the GamePlay object that has it,
                // private methods included.
                script.gameObject.SendMessage("Coin_Tick", int.Parse(arg));
                break;
            case "star":
                script.gameObject.SendMessage("Audio_Star");
                break;
            case "score":
                collisionEntered.currentLevelScore = int.Parse(arg);
                break;
            case "prefs":
                foreach (var entry in PlayerPrefs.entries)
                    Console.WriteLine(entry.Key + " = " + entry.Value);
                break;
            default:
                Console.WriteLine("commands: wait S, tap NAME, click LABEL, end N, coins N, star, score N, prefs");
                break;
        }
        // Application.LoadLevel, if the command led to it, sets levelToLoad. A value of 0 ends the
        // run, a value above 0 rebuilds that scene, and -1 means nothing was asked.
        if (Application.levelToLoad == 0)
        {
            Console.WriteLine("scene 0, the main menu, is not in this project: the run ends");
            return false;
        }
        if (Application.levelToLoad > 0)
            Load(Application.levelToLoad);
        Show();
        return true;
    }

    static void Show()
    {
        // Objects are listed in the order they were created.
        Console.WriteLine("on screen: " + string.Join(" ", PlayerLoop.objects.Where(o => o.activeInHierarchy).Select(o => o.name)));
        if (script.GameOverDialogue.activeSelf)
        {
            // Stays null until the script gives the panel a sprite.
            Sprite panel = script.GameOverDialogue.GetComponent<SpriteRenderer>().sprite;
            Console.WriteLine("panel: " + (panel == null ? "none yet" : panel.name));
        }
        if (script.Cashshow.activeInHierarchy)
            Console.WriteLine("Cashshow: " + script.Cashshow.GetComponent<TextMesh>().text);
        // Textures are left out; only labels and buttons are listed.
        Console.WriteLine("drawn: " + string.Join(" | ", GUI.drawn.Where(d => !d.Key.StartsWith("texture")).Select(d => d.Key)));
    }

    static void Main(string[] args)
    {
        // Scene 4 unless the first argument names another. That argument must parse as an integer.
        Load(args.Length > 0 ? int.Parse(args[0]) : 4);
        Show();
        string line;
        // Stops at the end of input or once Do returns false. Because && short-circuits, Do is
        // never called with a null line.
        while ((line = Console.ReadLine()) != null && Do(line))
        {
        }
    }
}
