using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh run: no scene, time and input anew, and the game's static fields
/// back at their first values.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        foreach (Type type in typeof(GameUI).Assembly.GetTypes())
            if (!type.IsGenericTypeDefinition && type.TypeInitializer != null)
                type.TypeInitializer.Invoke(null, null);
    }

    protected static void Hold(KeyCode key, int frames)
    {
        Input.SetKey(key, true);
        Engine.RunFrames(frames);
        Input.SetKey(key, false);
        Engine.RunFrames(1);
    }
}
