// The user's part: taps and typing, read from a steps file, one step a line (blank lines and lines starting
// with '#' are skipped):
//   <frame> tap <object path>
//   <frame> type <object path> "<text>"
//   <frame> look <object path>
//   <frame> drag <object path> <dx> <dy> <frames>
//   <frame> key <key>
// A step is played once the player has run <frame> frames, before the next one; steps of one frame in the
// file's order. The object path is the object's full path from its root object, the names joined by '/'
// (as "UI Root/Camera/..."), matched whole and exactly. A tap goes to that object as a touch does through
// the UI camera; typing sets its UIInput's text (given between double quotes, "" for none) and submits it as
// the return key does. A drag presses the object, drags it by (dx, dy) screen pixels and
// holds it for <frames> frames before it lets go (as a thumb on a joystick). A key (a KeyCode's name, as Escape, the
// phone's back key) is pressed and let go: Input.GetKeyUp reports it during the next frame. A look logs what the user reads on the object: an input's text, and the values of the
// active bars and sliders and the texts of the active labels on it and below it. A step whose object is not there or not active is logged and skipped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

sealed class Step
{
    public int frame;
    public string verb, path, text;
    public Vector2 delta;
    public int hold;

    public override string ToString()
    {
        return verb + " " + path + (text != null ? " \"" + text + "\"" : "") + (verb == "drag" ? " " + delta.x + " " + delta.y + " " + hold : "");
    }
}

static class Steps
{
    public static List<Step> Read(string file)
    {
        List<Step> steps = new List<Step>();
        string[] lines = File.ReadAllLines(file);
        for (int n = 0; n < lines.Length; n++)
        {
            string line = lines[n].Trim();
            if (line.Length == 0 || line[0] == '#') continue;
            string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            Step step = new Step();
            string rest = words.Length == 3 ? words[2].Trim() : "";
            int quote = rest.IndexOf('"');
            if (words.Length == 3 && words[1] == "type" && quote > 0 && rest.Length > quote + 1 && rest[rest.Length - 1] == '"')
            {
                step.path = rest.Substring(0, quote).Trim();
                step.text = rest.Substring(quote + 1, rest.Length - quote - 2);
            }
            else if (words.Length == 3 && (words[1] == "tap" || words[1] == "look")) step.path = rest;
            else if (words.Length == 3 && words[1] == "drag") Drag(step, rest);
            else if (words.Length == 3 && words[1] == "key" && Enum.IsDefined(typeof(KeyCode), rest)) step.path = rest;
            if (step.path == null || !int.TryParse(words[0], NumberStyles.None, CultureInfo.InvariantCulture, out step.frame))
                throw new FormatException(file + " line " + (n + 1) + ": expected '<frame> tap <object path>', '<frame> look <object path>', '<frame> drag <object path> <dx> <dy> <frames>', '<frame> key <key>' or '<frame> type <object path> \"<text>\"'");
            step.verb = words[1];
            steps.Add(step);
            // The drag's release, its own step once the drag has been held.
            if (step.verb == "drag") steps.Add(new Step { frame = step.frame + step.hold, verb = "release", path = step.path });
            // A key is up for one frame: its own step takes it back before the next.
            if (step.verb == "key") steps.Add(new Step { frame = step.frame + 1, verb = "unkey", path = step.path });
        }
        // OrderBy is stable: steps of one frame keep the file's order.
        return steps.OrderBy(s => s.frame).ToList();
    }

    // A drag's path, then its two pixel offsets and the frames it is held.
    static void Drag(Step step, string rest)
    {
        string[] tail = rest.Split(' ');
        float dx, dy;
        int hold;
        if (tail.Length < 4 || !float.TryParse(tail[tail.Length - 3], NumberStyles.Float, CultureInfo.InvariantCulture, out dx)
            || !float.TryParse(tail[tail.Length - 2], NumberStyles.Float, CultureInfo.InvariantCulture, out dy)
            || !int.TryParse(tail[tail.Length - 1], NumberStyles.None, CultureInfo.InvariantCulture, out hold)) return;
        step.path = string.Join(" ", tail, 0, tail.Length - 3);
        step.delta = new Vector2(dx, dy);
        step.hold = hold;
    }

    public static void Play(Step step)
    {
        string said = "player: frame " + step.frame + ": " + step + ": ";
        if (step.verb == "key" || step.verb == "unkey")
        {
            Key(said, (KeyCode)Enum.Parse(typeof(KeyCode), step.path), step.verb == "key");
            return;
        }
        GameObject go = Find(step.path);
        if (go == null || !go.activeInHierarchy)
        {
            Console.WriteLine(said + (go == null ? "no such object" : "the object is not active") + ", skipped");
            return;
        }
        if (step.verb == "tap")
        {
            Console.WriteLine(said + "tapped");
            UICamera.Tap(go);
            return;
        }
        if (step.verb == "drag" || step.verb == "release")
        {
            Console.WriteLine(said + (step.verb == "drag" ? "pressed and dragged" : "let go"));
            UICamera.currentTouch = new UICamera.MouseOrTouch();
            go.SendMessage("OnPress", step.verb == "drag", SendMessageOptions.DontRequireReceiver);
            if (step.verb == "drag") go.SendMessage("OnDrag", step.delta, SendMessageOptions.DontRequireReceiver);
            return;
        }
        if (step.verb == "look")
        {
            Console.WriteLine(said + Shown(go));
            return;
        }
        UIInput input = go.GetComponent<UIInput>();
        if (input == null)
        {
            Console.WriteLine(said + "the object has no UIInput, skipped");
            return;
        }
        Console.WriteLine(said + "typed and submitted");
        input.isSelected = true;
        input.value = step.text;
        input.Submit();
    }

    // The keys the engine stand-in reports let go this frame (its Input.keysUp).
    static void Key(string said, KeyCode key, bool up)
    {
        if (!up)
        {
            Input.keysUp.Remove(key);
            return;
        }
        Input.keysUp.Add(key);
        Console.WriteLine(said + "pressed and let go");
    }

    // What the object shows: its input, then the active bars and labels on it and below it (path: value).
    static string Shown(GameObject go)
    {
        List<string> seen = new List<string>();
        UIInput input = go.GetComponent<UIInput>();
        if (input != null) seen.Add("input \"" + input.value + "\"");
        string root = PathOf(go.transform);
        foreach (UIProgressBar bar in go.GetComponentsInChildren<UIProgressBar>())
            if (bar.gameObject.activeInHierarchy)
                seen.Add((PathOf(bar.transform) + " ").Substring(root.Length).TrimStart('/') + "value " + bar.value.ToString("0.###", CultureInfo.InvariantCulture));
        foreach (UILabel label in go.GetComponentsInChildren<UILabel>())
            if (label.gameObject.activeInHierarchy)
            {
                string under = PathOf(label.transform).Substring(root.Length).TrimStart('/');
                seen.Add((under.Length > 0 ? under + ": " : "") + "\"" + label.text + "\"");
            }
        return seen.Count == 0 ? "shows nothing" : string.Join(", ", seen.ToArray());
    }

    // The object at the path; an active one where several objects stand there.
    // "<path>#N" takes the N-th active object at that path (from 0, in the order they were made).
    static GameObject Find(string path)
    {
        int nth, hash = path.LastIndexOf('#');
        if (hash < 0 || !int.TryParse(path.Substring(hash + 1), out nth)) nth = -1;
        else path = path.Substring(0, hash);
        GameObject found = null;
        foreach (GameObject go in Resources.FindObjectsOfTypeAll<GameObject>())
            if (go != null && PathOf(go.transform) == path && (found == null || go.activeInHierarchy))
            {
                if (nth < 0) found = go;
                else if (go.activeInHierarchy && nth-- == 0) return go;
            }
        return nth < 0 ? found : null;
    }

    static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }
}
