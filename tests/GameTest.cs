using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts afresh, with the example's scenes and what the game prints captured.</summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Engine.Reset();
        Scenes.Register();
        Console.SetOut(output);
    }

    protected int Printed(string text) { return output.ToString().Split(text).Length - 1; }

    /// <summary>Loads the scene and plays its first frame.</summary>
    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>From the map, taps the mission button and plays the frame that loads and configures Level1.</summary>
    protected static GameController StartMission()
    {
        Load("Menu");
        Commands.Run("click Mission(Clone)");
        Engine.Frame();
        return Find<GameController>("GameController");
    }

    protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
}
