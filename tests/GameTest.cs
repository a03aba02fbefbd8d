using System;
using System.Linq;
using System.Reflection;
using Prime31;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a fresh run: the scene unloaded, PlayerPrefs empty, and every static of the game
// and of the stand-ins as it was at start.
public abstract class GameTest
{
    /// <summary>
    /// Takes every writable static field of the assemblies holding RaceLogic and GameObject.
    /// Readonly fields such as GPGMultiplayer.sent and Social.asked are skipped, so they are
    /// cleared by hand below.
    /// </summary>
    static readonly FieldInfo[] statics = new[] { typeof(RaceLogic), typeof(GameObject) }
        .SelectMany(t => t.Assembly.GetTypes())
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly && !f.FieldType.ContainsGenericParameters).ToArray();
    static readonly object[] initial = statics.Select(f => Copy(f.GetValue(null))).ToArray();

    /// <summary>
    /// Arrays are copied, so a test writing into one, such as unlockLogic.heroUnlocked, leaves the
    /// start values intact.
    /// </summary>
    static object Copy(object value) => value is Array a ? a.Clone() : value;

    protected GameTest()
    {
        Engine.Reset();
        for (int i = 0; i < statics.Length; i++) statics[i].SetValue(null, Copy(initial[i]));
        GPGMultiplayer.sent.Clear();
        Social.asked.Clear();
    }

    // A player with a name and an unlocked champion, as the main menu leaves them.
    protected static void Player(int champ, int speed)
    {
        PlayerPrefs.SetString("heroName", "Ann");
        PlayerPrefs.SetInt("avgSpeed" + champ, speed);
        unlockLogic.champVal = champ;
        unlockLogic.heroUnlocked[champ] = 1;
    }

    protected static string Text(GameObject obj) => obj.GetComponent<GUIText>().text;
}
