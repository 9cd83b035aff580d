using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game as the example does (title screen up, texts from the sheet) in a fresh world.</summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        // Reset before Boot so each test starts from an empty world rather than from what an
        // earlier test left behind.
        Engine.Reset();
        Boot.Start();
    }

    public void Dispose()
    {
        // Reset again so objects and subscriptions from this test don't reach the next one, since
        // tests run one at a time against the same Engine.
        Engine.Reset();
    }

    /// <summary>Loads a level through LevelLoader, its scene built by build, and runs frames until its objects have started.</summary>
    protected static void LoadLevel(ELevel level, Action build)
    {
        bool built = false;
        Engine.RegisterScene(level.ToString(), () => { build(); built = true; });
        LevelLoader.LoadLevel(level);
        // Fails the test if the registered scene is never built.
        Assert.True(Engine.RunUntil(() => built));
        // One more frame after building so the new objects run their start-up before the test
        // touches them.
        Engine.Frame();
    }

    /// <summary>A scene object with a component, under a parent if one is given.</summary>
    protected static T Make<T>(string name, GameObject parent = null) where T : Component
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        return go.AddComponent<T>();
    }
}
