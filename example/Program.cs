using System;
using UnityEngine;

/// <summary>
/// Loads the scene, plays the actions given as arguments in order and prints after each one what
/// the screen would show. Escape ends the run.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        Scene scene = Scene.Build();
        Engine.RunFrames(1);
        Console.WriteLine("[launch] " + scene.Describe());
        foreach (string action in args)
        {
            if (Engine.hasQuit)
                break;
            scene.Play(action);
            Console.WriteLine("[" + action + "] " + scene.Describe());
        }
        return 0;
    }
}
