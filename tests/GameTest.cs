using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Runs the game as the example does, on a save folder of its own, and keeps what it prints.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string SaveDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    protected readonly StringWriter Output = new StringWriter();
    readonly TextWriter Console_Out = Console.Out;

    protected GameTest()
    {
        Console.SetOut(Output);
        Engine.Reset(SaveDir);
    }

    /// <summary>
    /// A fresh run of the program on the same save: the SDKs' static state goes with the process.
    /// </summary>
    protected void Launch(string _Scene = "Main")
    {
        Engine.Reset(SaveDir);
        foreach (FieldInfo f in typeof(Purchaser).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
        {
            f.SetValue(null, null);
        }
        foreach (FieldInfo f in typeof(MobPowerManager).GetFields(BindingFlags.Static | BindingFlags.Public))
        {
            if (f.FieldType == typeof(UnityAction))
            {
                f.SetValue(null, null);
            }
        }
        typeof(GoogleMobileAds.Api.RewardBasedVideoAd).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        Scenes.Register();
        SceneManager.LoadScene("Logo");
        Engine.Run(6);
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        if (_Scene == "Play")
        {
            Click("Play");
            Engine.Run(1);
            Assert.Equal("Play", SceneManager.GetActiveScene().name);
        }
    }

    protected static void Click(string _Name, int _N = 0)
    {
        Assert.True(Engine.Click(_Name, _N), "nothing called " + _Name);
        Engine.Step();
    }

    protected static void Tap(float _X = 540, float _Y = 960)
    {
        Engine.Tap(_X, _Y);
        Engine.Step();
    }

    protected static string Screen()
    {
        return Engine.Describe();
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    protected static LocalData Data()
    {
        return Find<LocalData>();
    }

    public void Dispose()
    {
        Console.SetOut(Console_Out);
        UnityEngine.Purchasing.UnityPurchasing.SetPaidForTest(false);
        Application.platform = RuntimePlatform.Android;
        if (Directory.Exists(SaveDir))
        {
            Directory.Delete(SaveDir, true);
        }
        // The engine logs an exception in a script and goes on, as Unity does: none may happen.
        Assert.DoesNotContain("Exception", Output.ToString());
    }
}
