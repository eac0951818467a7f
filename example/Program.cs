// Stands in for the Unity player on a phone: loads the first scene, reads typed commands, runs a frame after each
// and prints what a player would see or hear.  Usage: dotnet run --project example [-- --seed N] [--prefs FILE]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// Reads the flags, starts the first scene, then passes each input line to Command until input
    /// ends or Engine.quit is set; the flags come first so the seed and prefs path hold before the
    /// first scene's Awake and Start.
    /// </summary>
    public static void Main(string[] args)
    {
        // Each flag is read with the word after it; an odd last word is dropped, and an unknown
        // flag still uses up its partner.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--seed") UnityEngine.Random.InitState(int.Parse(args[i + 1]));
            if (args[i] == "--prefs") PlayerPrefs.path = args[i + 1];
        }
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // Echoes commands read from a pipe or file, so the transcript shows each command above
            // its output.
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            Command(line);
        }
    }

    public static void Start()
    {
        Scenes.Register();
        Engine.quit = false;
        Engine.Load("zastavka");
    }

    public static void Command(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        // Numbers use the invariant culture, so 0.5 parses the same under any locale; a missing or
        // bad word throws an exception that is caught below.
        float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        try
        {
            switch (w[0])
            {
                case "click": Use<Button>(w[1], b => b.onClick.Invoke()); break;
                case "toggle": Use<Toggle>(w[1], t => t.isOn = !t.isOn); break;
                case "select": Use<Dropdown>(w[1], d => d.value = int.Parse(w[2])); break;
                case "press":
                case "release":
                    // Held objects are those with an entry in Scenes.hold; a press or release on
                    // one inside a panel that is not out is refused.
                    if (Find(w[1]) is GameObject g && Scenes.hold.TryGetValue(g, out var h))
                    {
                        if (Out(g)) Safe(w[1], w[0] == "press" ? h.press : h.release);
                        else Console.WriteLine($"({w[1]} does not respond)");
                    }
                    else Console.WriteLine($"({w[1]} can't be held)");
                    break;
                case "touch":
                    // Any phase word other than began or moved counts as Ended.
                    var phase = w[1] == "began" ? TouchPhase.Began : w[1] == "moved" ? TouchPhase.Moved : TouchPhase.Ended;
                    // The touch is seen for one frame only, since Engine.Frame clears
                    // Input.touches afterwards.
                    Input.touches = new[] { new Touch { phase = phase, position = new Vector2(F(2), F(3)) } };
                    break;
                case "mouse":
                    Input.mousePosition = new Vector3(F(2), F(3), 0);
                    // Words other than down and up, such as move, only move the pointer with no
                    // button event.
                    Input.buttonDown = w[1] == "down";
                    Input.buttonUp = w[1] == "up";
                    break;
                case "wait":
                    // "wait 1" runs 1 / 0.02 = 50 frames; "wait 0.005" gives 0.25, which rounds to
                    // 0, so no frame runs; returning skips the extra frame below.
                    for (int i = (int)Math.Round(F(1) / Engine.frameTime); i > 0 && !Engine.quit; i--) Engine.Frame();
                    return;
                case "show": Show(); break;
                case "quit": Engine.quit = true; return;
                default: Console.WriteLine("(commands: click, toggle, select, press, release, touch, mouse, wait, show, quit)"); return;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
            Console.WriteLine($"({line}: a word or number is missing or wrong)");
            return;
        }
        // Each accepted command is followed by one frame, so its effects are visible to the next
        // command.
        Engine.Frame();
    }

    // OBJ or OBJ#k: the k-th active object of that name in scene order.
    static GameObject Find(string obj)
    {
        var parts = obj.Split('#');
        // "Button#2" gives k 2, so one match is skipped; a k of 0 or less skips nothing and yields
        // the first match, and a non-number after # throws FormatException.
        int k = parts.Length > 1 ? int.Parse(parts[1]) : 1;
        // Only active objects come from Engine.Objects, so an inactive object is never found and
        // does not respond.
        return Engine.Objects().Where(g => g.name == parts[0]).Skip(k - 1).FirstOrDefault();
    }

    // The panels that an animation brings onto the screen, and the bool that says it is out.
    static readonly Dictionary<string, string> panels = new Dictionary<string, string>
    {
        ["Panel_menu"] = "vihod_menu", ["PanelProverkiDetei"] = "vihodPanelProverkiDetei", ["Panel_pokupki"] = "vihod_panel",
        ["Panel_otkluch_knopok"] = "esti", ["Panel_spravka"] = "Esti", ["Panel_osenki"] = "vihod",
        ["Panel_novii_uroven"] = "Esti", ["PanelVnimanie"] = "Vihod",
    };

    // Whether no panel that holds the object is off the screen.
    static bool Out(GameObject g)
    {
        // Walks from the object up to the scene root; any listed panel on the way whose Animator
        // bool is false puts the object off screen.
        for (var t = g.transform; t is not null; t = t.parent)
            if (panels.TryGetValue(t.gameObject.name, out var b) && !t.GetComponent<Animator>().GetBool(b)) return false;
        return true;
    }

    // A control on an inactive object, on a panel that is not out, or a disabled one, does not respond, as on a screen.
    static void Use<T>(string obj, Action<T> act) where T : Behaviour
    {
        var control = Find(obj)?.GetComponent<T>();
        if (control == null || !control.enabled || !Out(control.gameObject)) Console.WriteLine($"({obj} does not respond)");
        else Safe(obj, () => act(control));
    }

    /// <summary>
    /// An exception from game code is printed through Engine.Error instead of ending the session.
    /// </summary>
    static void Safe(string obj, Action act)
    {
        try { act(); }
        catch (Exception e) { Engine.Error(obj, e); }
    }

    /// <summary>
    /// Prints, in scene order, every active object that shows a text, image, toggle, dropdown, true
    /// bool, line, live particles or music, and skips the rest.
    /// </summary>
    static void Show()
    {
        var objects = Engine.Objects();
        foreach (var g in objects)
        {
            var seen = new List<string>();
            if (g.GetComponent<Text>() is Text t && t.text != "") seen.Add($"\"{t.text}\"");
            if (g.GetComponent<Image>() is Image i && i.enabled) seen.Add((i.sprite == null ? "image" : "sprite " + i.sprite.name) + (i.color.a < 255 ? $" (alpha {i.color.a})" : ""));
            if (g.GetComponent<Toggle>() is Toggle tg) seen.Add(tg.isOn ? "[x]" : "[ ]");
            if (g.GetComponent<Dropdown>() is Dropdown d) seen.Add($"value {d.value}" + (d.enabled ? "" : " (locked)"));
            if (g.GetComponent<Animator>() is Animator a && a.TrueBools.Any()) seen.Add(string.Join(" ", a.TrueBools.Select(b => b + " = True")));
            if (g.GetComponent<LineRenderer>() is LineRenderer l && l.points.Count > 0) seen.Add($"line of {l.points.Count} points");
            if (g.GetComponent<ParticleSystem>() is ParticleSystem p && p.IsAlive()) seen.Add("particles");
            // Only an object's second AudioSource is reported, as its music; the first is not
            // shown.
            if (g.GetComponents<AudioSource>() is var s && s.Length > 1 && s[1].clip != null) seen.Add("music " + s[1].clip.name + (s[1].mute ? " (muted)" : ""));
            if (seen.Count == 0) continue;
            // Name#k is counted over the same active list that Find searches, so a printed name
            // can be typed back in a command.
            var same = objects.Where(o => o.name == g.name).ToList();
            Console.WriteLine((same.Count > 1 ? $"{g.name}#{same.IndexOf(g) + 1}" : g.name) + ": " + string.Join(", ", seen));
        }
    }
}
