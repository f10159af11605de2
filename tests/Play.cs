using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game as the example does: its scene builders on the stand-in engine, driven by
/// its commands or by the pointer.</summary>
static class Play
{
    static Play()
    {
        Scenes.Register();
        Console.SetError(TextWriter.Null);
    }

    /// <summary>A clean engine, a PlayerPrefs file of its own holding these values, and the
    /// scripts' static fields as a new run has them.</summary>
    public static void Open(string scene, int width = 480, int height = 800, params (string key, int value)[] prefs)
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
        foreach (var f in typeof(skor).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
            if (!f.IsInitOnly && !f.IsLiteral)
                f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        Screen.width = width;
        Screen.height = height;
        Host.Reset();
        foreach (var (key, value) in prefs)
            PlayerPrefs.SetInt(key, value);
        Host.Load(scene);
    }

    /// <summary>A game scene with its tutorial done, past the start screen.</summary>
    public static void Start(string scene)
    {
        Open(scene, prefs: ("tut", 1));
        Do("wait 1", "tap tts");
    }

    public static void Do(params string[] commands)
    {
        foreach (var command in commands)
            Program.Command(command);
    }

    public static void Press(string name)
    {
        Host.pointer = Host.ScreenPoint(GameObject.Find(name));
        Host.pressed = true;
        Host.Frame();
    }

    public static void Release()
    {
        Host.pressed = false;
        Host.Frame();
    }

    public static T Get<T>() where T : UnityEngine.Object => (T)UnityEngine.Object.FindObjectsOfType(typeof(T)).First();

    public static Transform[] Named(string name) => UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Where(t => t.name == name).ToArray();

    public static bool Shown(string what) => Host.Drawn().Any(d => d.StartsWith(what + " "));

    public static Transform Rocket => GameObject.Find("Player").transform;

    /// <summary>Runs frames until done, at most that many, steering as a player does: holds sol or
    /// sag away from an enemy close ahead, else toward the nearest object of that name ahead.</summary>
    public static bool Until(Func<bool> done, int frames, string toward = null)
    {
        for (int i = 0; i < frames && !done(); i++)
        {
            var me = GameObject.Find("Player")?.transform.position ?? default;
            var all = UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Where(t => t.position.y > me.y).OrderBy(t => t.position.y).ToList();
            var threat = all.FirstOrDefault(t => t.tag == "Enemy" && t.name != toward && t.position.y < me.y + 9 && Math.Abs(t.position.x - me.x) < 3.5f);
            var target = all.FirstOrDefault(t => t.name == toward);
            float dx = threat != null ? (me.x < threat.position.x && me.x > -8 || me.x > 8 ? -1 : 1) : target == null ? 0 : target.position.x - me.x;
            Host.pressed = Math.Abs(dx) > 0.3f;
            if (Host.pressed)
                Host.pointer = Host.ScreenPoint(GameObject.Find(dx < 0 ? "sol" : "sag"));
            Host.Frame();
        }
        Host.pressed = false;
        return done();
    }
}
