using System;
using System.IO;
using System.Linq;
using UnityEngine;

// The engine's state is static, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads a level as the start does, on the given preferences, runs its first frame and keeps what
/// it logs.
/// </summary>
static class Play
{
    public const string Interstitial = "Interstitial requested at Default: no ad network, no ad shown";
    public static StringWriter Log;
    public static Rigidbody2D Knife;

    public static void Load(string level, params (string key, object value)[] prefs)
    {
        PlayerPrefs.All.Clear();
        foreach (var (key, value) in prefs) PlayerPrefs.All[key] = value;
        Time.timeScale = 1;
        // Two frames on an empty scene let go of an earlier test's input.
        Host.Clear();
        Host.Lift();
        Host.Run(2 / 60f);
        Console.SetOut(Log = new StringWriter());
        Levels.Load(level);
        Host.Step();
        Knife = GameObject.Find("Player").GetComponent<PlayerControl>()?.knife;
    }

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static GameObject[] Clones(string name) => Host.Scene.Where(g => g.name == name + "(Clone)").ToArray();

    public static int Logged(string line) => Log.ToString().Split('\n').Count(l => l == line);

    // A knife of the player's lands on the target.
    public static void Hit(GameObject target)
    {
        UnityEngine.Object.Instantiate(Knife, target.transform.position, Quaternion.identity);
        Host.Step();
    }
}
