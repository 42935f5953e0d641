// The tests' one helper: it starts the program as host/ does (same scene registration) on fresh
// prefs and fresh game statics, and plays commands as a player types them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Player
{
    static readonly Dictionary<FieldInfo, object> initial = typeof(main_menu_1).Assembly.GetTypes()
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .ToDictionary(f => f, f => f.GetValue(null));

    /// <summary>A first launch: no prefs, the statics as the program starts with them.</summary>
    public static void Start(bool keepPrefs = false, bool debugBuild = false)
    {
        foreach (var f in initial) f.Key.SetValue(null, f.Value);
        Settings.PrefsFile = Path.Combine(Path.GetTempPath(), "sniper_test_prefs.json");
        Settings.WebAddress = null;
        Settings.Platform = RuntimePlatform.Android;
        Settings.DebugBuild = debugBuild;
        if (!keepPrefs) File.Delete(Settings.PrefsFile);
        Game.Start();
    }

    /// <summary>Runs each command line as the program does.</summary>
    public static void Do(params string[] commands)
    {
        foreach (var c in commands) Game.Do(c);
    }

    /// <summary>What the program prints while the commands run.</summary>
    public static string Printed(params string[] commands)
    {
        var was = Console.Out;
        var lines = new StringWriter();
        Console.SetOut(lines);
        try { Do(commands); }
        finally { Console.SetOut(was); }
        return lines.ToString();
    }

    public static GameObject Find(string name) => GameObject.Find(name) ?? throw new Xunit.Sdk.XunitException("no active object " + name);
    public static T Get<T>(string name) => Find(name).GetComponent<T>();
    public static bool Shows(string name) => GameObject.Find(name) != null;

    public static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;

    /// <summary>The consent given on the boot scene and the loading done: the menu shows.</summary>
    public static void Consent() => Do("tap preloading yes_consent 1", "wait 7");

    /// <summary>From a fresh start to the main menu.</summary>
    public static void ToMenu(bool debugBuild = false)
    {
        Start(debugBuild: debugBuild);
        Consent();
    }

    /// <summary>From the main menu into the given level, as a player goes.</summary>
    public static void Play(int level) =>
        Do("tap main_menu play_btn_presssed", "tap main_menu level_btn_pressed " + level, "tap Weapon_Selection play_pressed", "wait 1");

    /// <summary>From a fresh start through the menu into the given level.</summary>
    public static void ToLevel(int level)
    {
        ToMenu();
        Play(level);
    }
}
