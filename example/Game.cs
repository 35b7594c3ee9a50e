using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the Unity player does around the scripts: starts the game, turns commands into clicks and
/// waits, and tells what changed on screen.
/// </summary>
public static class Game
{
    static Dictionary<Component, string> shown = new Dictionary<Component, string>();
    static int played, errors;

    // A new run: the main menu, after half a second of play.
    public static void Start()
    {
        Player.Reset();
        Scenes.Register();
        Player.Load("MainMenuScene");
        Player.Run(0.5f);
        shown.Clear();
        played = errors = 0;
    }

    // Calls the public method on the active object of that name ("Name#2" for the second), as its
    // button would, and lets two frames pass; null when it was done, else why not.
    public static string Click(string target, string method)
    {
        string[] parts = target.Split('#');
        int n = 1;
        if (parts.Length > 2 || parts.Length == 2 && !int.TryParse(parts[1], out n)) return "no number after # in " + target;
        GameObject g = Player.Find(parts[0], n);
        if (g == null) return "no active object named " + target;
        Button button = g.GetComponent<Button>();
        if (button != null && !button.interactable) return target + " is greyed out";
        foreach (MonoBehaviour script in g.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes);
            if (m == null) continue;
            try { m.Invoke(script, null); }
            catch (TargetInvocationException e) { Player.Errors.Add(e.InnerException.ToString()); }
            Player.Run(2 * Player.FrameMs / 1000f);
            return null;
        }
        return target + " has no public method " + method;
    }

    // "<object> <method>" or "wait <seconds>"; answers with the changes, or why it could not.
    public static string Command(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "wait")
        {
            if (!float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) || seconds < 0)
                return "wait needs a number of seconds\n";
            Player.Run(seconds);
        }
        else if (words.Length == 2)
        {
            string refused = Click(words[0], words[1]);
            if (refused != null) return refused + "\n";
        }
        else
        {
            return "type <object> <method> or wait <seconds>\n";
        }
        return Changes();
    }

    // Sounds, animations and ads since the last call, errors, then each visible text and image that
    // changed, appeared ("+") or went ("-").
    public static string Changes()
    {
        StringBuilder text = new StringBuilder();
        for (; played < Player.Played.Count; played++) text.AppendLine(Player.Played[played]);
        for (; errors < Player.Errors.Count; errors++) text.AppendLine("error: " + Player.Errors[errors].Split('\n')[0]);
        Dictionary<Component, string> now = Screen();
        foreach (KeyValuePair<Component, string> item in now)
            if (!shown.TryGetValue(item.Key, out string before) || before != item.Value) text.AppendLine("+ " + item.Value);
        foreach (KeyValuePair<Component, string> item in shown)
            if (!now.ContainsKey(item.Key)) text.AppendLine("- " + item.Value);
        shown = now;
        return text.ToString();
    }

    // Each visible Text and Image; parked at +/-1000 or beyond is off-screen.
    public static Dictionary<Component, string> Screen()
    {
        Dictionary<Component, string> screen = new Dictionary<Component, string>();
        Dictionary<string, int> seen = new Dictionary<string, int>(), total = new Dictionary<string, int>();
        List<GameObject> live = new List<GameObject>(Player.Live());
        foreach (GameObject g in live) total[g.name] = total.GetValueOrDefault(g.name) + 1;
        foreach (GameObject g in live)
        {
            seen[g.name] = seen.GetValueOrDefault(g.name) + 1;
            Vector3 at = g.transform.position;
            if (Math.Abs(at.x) >= 1000 || Math.Abs(at.y) >= 1000) continue;
            string name = g.name + (total[g.name] > 1 ? "#" + seen[g.name] : "");
            Text label = g.GetComponent<Text>();
            if (label != null && label.enabled && !string.IsNullOrEmpty(label.text)) screen[label] = name + ": " + label.text;
            Image image = g.GetComponent<Image>();
            Button button = g.GetComponent<Button>();
            if (image != null && image.enabled && image.sprite != null)
                screen[image] = name + " [" + image.sprite.name + "]" + (button != null && !button.interactable ? " greyed" : "");
        }
        return screen;
    }
}
