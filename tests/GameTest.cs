using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a fresh install in a fresh process would: every static of the game, the engine
// stand-in and the scenes back to its first value, then the scenes registered.
public abstract class GameTest
{
    static readonly Dictionary<FieldInfo, object> first = new Dictionary<FieldInfo, object>();

    static GameTest()
    {
        foreach (Assembly a in new[] { typeof(Host).Assembly, typeof(Scenes).Assembly })
            foreach (Type t in a.GetTypes().Concat(a.GetTypes().Select(t => t.BaseType).Where(b => b != null && b.IsConstructedGenericType)))
                if (!t.ContainsGenericParameters)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsLiteral && !f.IsInitOnly) first[f] = f.GetValue(null);
    }

    // Collections start empty, so a new one stands for the first.
    protected GameTest()
    {
        foreach (KeyValuePair<FieldInfo, object> f in first)
            f.Key.SetValue(null, f.Value is ICollection && !(f.Value is Array) ? Activator.CreateInstance(f.Value.GetType()) : f.Value);
        Scenes.Register();
        UnityEngine.Random.InitState(1);
    }

    protected static GameObject Named(string name) { return Scenes.named[name]; }
    protected static T Get<T>(string name) where T : class { return Scenes.named[name].GetComponent<T>(); }
    protected static main_menu_1 Menu() { Application.LoadLevel(0); Host.Step(); return Camera.main.GetComponent<main_menu_1>(); }
    protected static string Label(string name) { return Get<UnityEngine.UI.Text>(name).text; }

    // The level reached through the menu and the store, the briefing tapped, fire permitted.
    protected static void Playing(int mission = 0, int level = 1)
    {
        Program.ToLevel(mission, level);
        Program.TapBriefing();
        Host.Steps(30);
    }

    protected static void Run(float seconds) { Host.Steps((int)(seconds / Host.frameTime) + 1); }
}
