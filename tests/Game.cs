// Runs the game as the example does: a fresh start with its own PlayerPrefs file and a seeded Random, commands typed
// through the example, and what a player sees read from the scene.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One game per test, with its own PlayerPrefs file. The tests share static state and Console, so
/// they run one at a time.
/// </summary>
public sealed class Game : IDisposable
{
    static readonly TextWriter console = Console.Out;
    // What the game keeps in memory, as it is when the app starts.
    static readonly (FieldInfo, object)[] memory = typeof(dlya_save).GetFields(BindingFlags.Static | BindingFlags.Public)
        .Select(f => (f, f.GetValue(null) is Array a ? a.Clone() : f.GetValue(null))).ToArray();
    readonly StringWriter output = new StringWriter();
    readonly string prefs = Path.Combine(Path.GetTempPath(), "bukvi-" + Guid.NewGuid() + ".txt");

    // Values saved by earlier runs, then the first start of the app.
    public Game(params (string key, int value)[] saved)
    {
        // Set before the saved values are written, so they go into this game's own file.
        PlayerPrefs.path = prefs;
        foreach (var (key, value) in saved) PlayerPrefs.SetInt(key, value);
        UnityEngine.Random.InitState(7);
        Console.SetOut(output);
        Restart();
    }

    // A new start of the app: what it keeps in memory is gone, PlayerPrefs stay.
    public void Restart()
    {
        // Arrays are cloned again on each restore, so a run that writes into one never changes the
        // snapshot.
        foreach (var (field, value) in memory) field.SetValue(null, value is Array a ? a.Clone() : value);
        AudioListener.pause = false;
        Player.Start();
    }

    public string Log => output.ToString();

    public string Do(params string[] commands)
    {
        // Returns only what these commands printed.
        int from = output.GetStringBuilder().Length;
        foreach (var c in commands) Player.Command(c);
        return output.ToString().Substring(from);
    }

    public static GameObject Obj(string name) => GameObject.Find(name);
    public static string Sprite(GameObject g) => g.GetComponent<Image>().sprite?.name;
    public static string Sprite(string name) => Sprite(Obj(name));
    public static string Text(string name) => Obj(name).GetComponent<Text>().text;
    public static bool Bool(string name, string b) => Obj(name).GetComponent<Animator>().GetBool(b);
    public static string Clip(string name) => Obj(name).GetComponent<AudioSource>().clip?.name;

    // The name by which a command reaches this object: name#k among the active objects of that name.
    public static string Ref(GameObject g) => g.name + "#" + (Engine.Objects().Where(o => o.name == g.name).ToList().IndexOf(g) + 1);

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }
}
