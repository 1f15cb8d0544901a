// The start: Unity would load the first scene and feed the player's mouse and keyboard to the
// scripts. This program builds the scenes (Scenes.cs), takes one command a line on standard input
// and prints what the scene shows after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the scenes from standard input. Main loads the Login scene, then hands each line to Run,
/// which turns click, type, key and wait into EngineHost input and runs frames through Frames. Run
/// then returns View's text for the active objects. View empties the engine log each time, so each
/// logged message is printed once. The loop ends when input runs out or Application.Quit sets
/// QuitRequested.
/// </summary>
public static class Program
{
    public const string Help = "commands: click NAME | type NAME TEXT | key KEY [SECONDS] | wait SECONDS";

    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        Console.WriteLine(Start("Login"));
        string line;
        // QuitRequested is tested before reading, so a quit during the last command's frames ends
        // the program without waiting for another line.
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
            Console.WriteLine(Run(line));
    }

    /// <summary>Loads the scene, runs its first frame and tells what it shows.</summary>
    public static string Start(string scene)
    {
        // Load looks the scene name up among the registered builders, so registering must come
        // before LoadFirstScene.
        Scenes.Register();
        EngineHost.LoadFirstScene(scene);
        // One frame sends Start to the scripts before the first view is printed.
        Frames(0);
        return View();
    }

    /// <summary>Runs one command and tells what the scene shows after it.</summary>
    public static string Run(string line)
    {
        // The first word is the command and the rest stays whole, so "type Name John Smith" gives
        // "type" and "Name John Smith". An empty line falls to the default and prints Help.
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : string.Empty;
        string problem = null;
        switch (words[0])
        {
            case "click":
                GameObject target = GameObject.Find(rest);
                if (target == null)
                    problem = "nothing to click named " + rest;
                else
                    EngineHost.Click(target);
                // The click reaches the scripts only inside a frame, and EngineHost clears it at
                // that frame's end.
                Frames(0);
                break;
            case "type":
                string[] nameAndText = rest.Split(' ', 2);
                GameObject fieldObject = GameObject.Find(nameAndText[0]);
                InputField field = fieldObject == null ? null : fieldObject.GetComponent<InputField>();
                if (field == null)
                    problem = "nothing to type into named " + nameAndText[0];
                else
                {
                    // The text is set before onEndEdit, so listeners reading field.text see the
                    // typed value. Guard logs a listener's exception instead of stopping the
                    // program.
                    field.text = nameAndText.Length > 1 ? nameAndText[1] : string.Empty;
                    EngineHost.Guard(() => field.onEndEdit.Invoke(field.text));
                }
                Frames(0);
                break;
            case "key":
                string[] keyAndTime = rest.Split(' ');
                float held = 0;
                // Enum.TryParse also accepts numeric text such as "7", and IsDefined rejects
                // numbers outside KeyCode. Without a second word, held stays 0.
                if (!Enum.TryParse(keyAndTime[0], out KeyCode key) || !Enum.IsDefined(key)
                    || (keyAndTime.Length > 1 && !Seconds(keyAndTime[1], out held)))
                    return "key KEY [SECONDS], KEY one of " + string.Join(", ", Enum.GetNames<KeyCode>());
                // GetKeyDown is true only in the first frame, because EngineHost clears pressed at
                // each frame's end, while GetKey stays true until the release after the frames.
                EngineHost.PressKey(key);
                Frames(held);
                EngineHost.ReleaseKey(key);
                break;
            case "wait":
                if (!Seconds(rest, out float waited))
                    return Help;
                Frames(waited);
                break;
            default:
                return Help;
        }
        return (problem == null ? string.Empty : problem + "\n") + View();
    }

    /// <summary>The scene's name, then each visible text, what can be clicked or typed into, the models shown, the board, and what was logged.</summary>
    public static string View()
    {
        List<GameObject> objects = EngineHost.Objects.Where(o => o.activeSelf).ToList();
        StringBuilder view = new StringBuilder("== " + EngineHost.SceneName + " ==\n");
        foreach (GameObject gameObject in objects)
        {
            GUIText text = gameObject.GetComponent<GUIText>();
            if (text != null && text.enabled && text.text != string.Empty)
                view.Append(gameObject.name + ": " + text.text.TrimEnd('\n').Replace("\n", " / ") + "\n");
            Renderer renderer = gameObject.GetComponent<Renderer>();
            if (renderer != null && renderer.material != null)
                view.Append(gameObject.name + " shows " + renderer.material.name + "\n");
        }
        // Only the first MonoBehaviour is checked, and GetMethod by name alone finds only a public
        // OnMouseDown.
        List<string> clickable = objects.Where(o => o.GetComponent<MonoBehaviour>()?.GetType().GetMethod("OnMouseDown") != null)
            .Select(o => o.name).ToList();
        List<string> fields = objects.Where(o => o.GetComponent<InputField>() != null).Select(o => o.name).ToList();
        // Objects with no behaviour, renderer or text mesh count as plain props.
        List<string> shown = objects.Where(o => o.GetComponent<Behaviour>() == null && o.GetComponent<Renderer>() == null
            && o.GetComponent<TextMesh>() == null).Select(Shown).ToList();
        if (clickable.Count > 0)
            view.Append("click: " + string.Join(", ", clickable) + "\n");
        if (fields.Count > 0)
            view.Append("type into: " + string.Join(", ", fields) + "\n");
        if (shown.Count > 0)
            view.Append("shown: " + string.Join(", ", shown) + "\n");
        if (EngineHost.SceneName == "demineur")
            view.Append(Board());
        foreach (string message in EngineHost.TakeLog())
            view.Append("log: " + message + "\n");
        return view.ToString().TrimEnd('\n');
    }

    private static string Shown(GameObject prop)
    {
        float turn = prop.transform.eulerAngles.y;
        // An exact 0 prints the name alone, and 90 prints "name (turned 90°)".
        return turn == 0 ? prop.name : prop.name + " (turned " + turn.ToString("0", CultureInfo.InvariantCulture) + "°)";
    }

    /// <summary>Ten rows of ten: # a covered cell, an opened one its label, . a blank.</summary>
    private static string Board()
    {
        StringBuilder board = new StringBuilder("board (click \"Cube (n)\" for row r, column c: n = 10r + c, from 0):\n");
        for (int row = 0; row < 10; row++)
        {
            List<string> cells = new List<string>();
            // Columns run 1 to 10, so the blocs are Bloc1 to Bloc100; row 2, column 3 reads
            // Bloc23.
            for (int column = 1; column <= 10; column++)
            {
                GameObject bloc = GameObject.Find("Bloc" + (row * 10 + column));
                string label = bloc.GetComponent<TextMesh>().text;
                // A disabled renderer marks a covered cell.
                cells.Add(!bloc.GetComponent<Renderer>().enabled ? "#" : label == string.Empty ? "." : label);
            }
            board.Append(string.Join(" ", cells) + "\n");
        }
        return board.ToString();
    }

    private static bool Seconds(string text, out float seconds)
    {
        // The invariant culture reads "0.5" the same under any locale, and negative times are
        // refused.
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0;
    }

    /// <summary>Runs that much game time, at least one frame, and the first frame of a scene that loads at its end.</summary>
    private static void Frames(float seconds)
    {
        // At 1/60 s a frame, 0.5 s gives 30 frames, while 0.001 s rounds to 0 and is raised to 1.
        int count = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime));
        // Going on while SceneFrames is 0 gives a scene loaded in the last frame its first frame
        // before the view.
        for (int i = 0; i < count || EngineHost.SceneFrames == 0; i++)
            EngineHost.Frame();
    }
}
