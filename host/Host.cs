// The start: does the engine's part of loading the first scene (an object with the GameLauncher
// component) and runs the frame loop until the program quits.
using System;
using System.Reflection;
using System.Threading;
using UnityEngine;

public static class Host
{
    public static int Main(string[] args)
    {
        // The scene names its component by class name, as the engine's scene file does.
        Type launcher = Assembly.Load("Program").GetType("GameLauncher");
        if (launcher == null)
        {
            Console.Error.WriteLine("GameLauncher is not in the build yet (see README).");
            return 1;
        }
        new GameObject("GameLauncher").AddComponent(launcher);
        // Ctrl+C closes the player as closing its window does: the frame loop ends and the scene's
        // objects are destroyed.
        Console.CancelKeyPress += (sender, e) => { e.Cancel = true; Application.Quit(); };
        // The console's lines stand in for the player's devices (see Input).
        new Thread(() => { for (string line; (line = Console.ReadLine()) != null;) Input.Feed(line); }) { IsBackground = true }.Start();
        FrameLoop.Run();
        return 0;
    }
}
