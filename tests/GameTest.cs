using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Stubs;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program in a fresh save folder, runs the example's commands and checks no game code threw.</summary>
public abstract class GameTest : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "racing-" + Guid.NewGuid().ToString("N"));
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest() => Console.SetOut(output);

    protected static PlayerManager Player => PlayerManager.Instance;
    protected static GameControll Race => GameMgr.Instance.gameControll;
    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static T View<T>() where T : PanelBase<T> => PanelBase<T>.Instance;
    protected static bool Open<T>() where T : PanelBase<T> => PanelBase<T>.Instance.UIGameObject.activeSelf;
    protected static bool Shown(Component c) => c.gameObject.activeInHierarchy;
    protected static SetManager Settings => SetManager.Instance;
    protected static List<Map> Maps => MapManager.Instance.mapList;

    protected void Reset()
    {
        Host.Reset(dir);
        GameMgr.bp = BackPanel.Normal;
        GameMgr.gt = AdGetType.Coins;
    }

    /// <summary>A start; guided marks the tutorial done before any frame runs.</summary>
    protected void Start(bool isTest = false, bool guided = true)
    {
        Program.Start(isTest);
        if (guided) Player.GuideEd = true;
    }

    protected void Boot(bool isTest = false, bool guided = true)
    {
        Reset();
        Start(isTest, guided);
    }

    protected void Restart()
    {
        PlayerPrefs.Save();
        Reset();
        Start(false, false);
    }

    /// <summary>Runs commands and returns what they printed.</summary>
    protected string Run(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string c in commands) Program.Execute(c);
        return output.ToString().Substring(from);
    }

    protected static void Until(Func<bool> done, float seconds = 90)
    {
        for (int i = 0; i < seconds * 60 && !done(); i++) Host.Frames(1);
        Assert.True(done());
    }

    protected static void Finish() => Until(() => !Race.start);

    protected static readonly string[] ToTiers = { "wait 1", "tap btnPlay", "tap btnClose", "tap btnStart", "wait 1" };

    /// <summary>From the title menu, enters the Nth Amateur track (id N-1) through the Nos offer's button.</summary>
    protected void Enter(int card, string offer = "btnCancel")
    {
        Run(ToTiers);
        Run("tap btnAmateur", "wait 1", "tap btnCard " + card, "tap btnPlay", "tap " + offer, "wait 0.1");
    }

    /// <summary>Makes the first n AI cars faster than the player.</summary>
    protected static void Faster(int n)
    {
        foreach (RCC_AICarController ai in Race.cars.Take(n)) ai.maximumSpeed = ai.carController.maxspeed = 250;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
        Assert.Empty(Host.Errors);
    }
}
