using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh run: no scene, time and input anew, and the game's static fields
/// back at their first values. What the game logs is kept in log.
/// </summary>
public abstract class GameTest
{
    static readonly Dictionary<FieldInfo, object> firstValues = new Dictionary<FieldInfo, object>();

    protected readonly StringWriter log = new StringWriter();

    static GameTest()
    {
        foreach (Type type in typeof(GameUI).Assembly.GetTypes())
            if (!type.IsGenericTypeDefinition)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!field.IsLiteral && !field.IsInitOnly)
                        firstValues[field] = field.GetValue(null);
    }

    protected GameTest()
    {
        Console.SetOut(log);
        Engine.Reset();
        foreach (KeyValuePair<FieldInfo, object> first in firstValues)
            first.Key.SetValue(null, first.Value);
    }

    protected static void Hold(KeyCode key, int frames)
    {
        Input.SetKey(key, true);
        Engine.RunFrames(frames);
        Input.SetKey(key, false);
        Engine.RunFrames(1);
    }
}
