// Shared test base: a fresh saves folder, the host's scenes, stepping and the player's clicks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly string saves = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));

    /// <summary>Puts back the static state that outlives a run (the engine is static).</summary>
    protected GameTest()
    {
        MnPurchase.isConnecting = MnPurchase.isConnected = MnPurchase.isInPurchase = MnPurchase.isInRestore = false;
        foreach (string set in new[] { "purchased", "testAllowed" })
        {
            ((HashSet<string>)typeof(UM_InAppClient).GetField(set, BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(UM_InAppPurchaseManager.Client)).Clear();
        }
        MessengerInternal.eventTable.Clear();
        MnApplication.isGamePaused = false;
        Localization.language = "-"; // the game must choose it
        Application.systemLanguage = SystemLanguage.English;
        SystemInfo.systemMemorySize = 4096;
        Mission(1, 30, 500, 10);
    }

    /// <summary>
    /// Closes the app as the device does: the test's objects are destroyed after a last frame (which
    /// starts what a final load woke), so their OnDestroy unhooks them from static events; the saves go.
    /// </summary>
    public void Dispose()
    {
        Engine.Frame();
        foreach (GameObject go in Engine.SceneObjects())
        {
            UnityEngine.Object.Destroy(go);
        }
        Engine.Flush();
        if (Directory.Exists(saves))
        {
            Directory.Delete(saves, true);
        }
        File.Delete(saves + ".prefs");
    }

    /// <summary>A new run of the player on this test's saves folder, at level, a few frames in.</summary>
    protected void Run(int level)
    {
        Scenes.Setup();
        Application.persistentDataPath = saves;
        Engine.LoadLevel(level);
        Engine.Step(2);
    }

    protected static void Mission(int id, float time, int cash, int cashSecond)
    {
        StMission.id = id;
        StMission.time = time;
        StMission.cash = cash;
        StMission.cashSecond = cashSecond;
    }

    protected static void Step(int frames = 1) => Engine.Step(frames);

    protected static void Click(string name, string method, string arg = null)
    {
        Commands.Click(name, method, arg);
        Engine.Flush();
    }

    /// <summary>A scene object by name, or by "parent/child".</summary>
    protected static GameObject Find(string name)
    {
        string[] path = name.Split('/');
        GameObject found = Commands.Find(path[0], false);
        return path.Length > 1 ? found.transform.Find(path[1]).gameObject : found;
    }

    /// <summary>What the game and its stand-ins log while the action runs.</summary>
    protected static string Log(Action action)
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    protected static T Find<T>(string name) where T : Component => Find(name).GetComponent<T>();
    protected static bool Shown(string name) => Find(name).activeInHierarchy;
    protected static string Text(string name) => Find<UILabel>(name).text;
    protected static SavePlayer Player => Singleton<MnPlayer>.ins.savePlayer;
    protected static MnPopup Popup => Singleton<MnPopup>.ins;
    protected static SaveAssetBody CarSave(byte id) => (SaveAssetBody)Singleton<MnAssets>.ins.dbSaveAssetBody.GetByID(id);
}
