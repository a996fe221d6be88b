using System.IO;
using System.Reflection;
using RensaVia.CentrilizedManager;
using UnityEngine;
using VoxelBusters.NativePlugins;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Puts the game's statics back to a first start: no prefs, no scene, a fixed random seed.</summary>
static class Fresh
{
    public static void Start()
    {
        PlayerPrefs.FilePath = null;
        Loop.Reset();
        NPBinding.Reset();
        Debug.Out = TextWriter.Null;
        Random.InitState(1);
        Application.systemLanguage = SystemLanguage.English;
        CanvasManager.instance = null;
        ClientsManager.instance = null;
        HyperManager.instance = null;
        NewSession();
    }

    /// <summary>What a restart forgets while the prefs stay: the in-memory caches of saved values.</summary>
    public static void NewSession()
    {
        DateEvents.dates = null;
        DateEvents.DataLoaded = false;
        typeof(SocialShareState).GetField("_socialShareEnabled", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    /// <summary>Calls a game method that its own callers reach only through the scene.</summary>
    public static object Call(object target, string method, params object[] args) =>
        target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
}
