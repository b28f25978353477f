/*
 * Runs the game's start from a newly added GameLauncher up to the login window by stepping the
 * frame loop by hand. The test collection orderer puts this collection first, because the launcher
 * starts as it does in the program only before any other test has loaded the tables. The test
 * checks three results: the login window event fired, the service JSON names the loopback address,
 * and a local config file was saved under a new run directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Tower;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("StartFirst", "Program.Tests")]

// GameLauncher starts as in the program only while no other test has loaded the tables: its test runs first.
public class StartFirst : ITestCollectionOrderer
{
    /// <summary>
    /// OrderBy is stable, so collections whose name contains StartTests get key 0 and come first,
    /// and all others keep their relative order behind them.
    /// </summary>
    public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections) =>
        collections.OrderBy(c => c.DisplayName.Contains(nameof(StartTests)) ? 0 : 1);
}

public class StartTests
{
    [Fact]
    public void TheStartChainRunsFromTheLauncherToTheLoginWindow()
    {
        // A new GUID-named directory means localconfig.json can only exist there if this start
        // wrote it.
        string run = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_RUN_DIR", run);
        FrameLoop.Reset();
        bool opened = false;
        // The listener is registered with this as its owner, so RemoveEventListenerOfObj(this)
        // later drops it.
        Global.g_eventDispatcher.AddEventListener(EEventID.LoginWndOpen_Event, p => opened = true, this);

        new GameObject("GameLauncher").AddComponent<GameLauncher>();
        DateTime until = DateTime.UtcNow.AddSeconds(30);
        // The loop stops at 30 s of wall time or once both conditions hold, whichever comes first,
        // because the event and the service JSON can arrive in different frames.
        while (DateTime.UtcNow < until && !(opened && !string.IsNullOrEmpty(EntityToLuaTools.GetServiceJson())))
        {
            FrameLoop.Step(1f / 30);
            Thread.Sleep(5);
        }

        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        // Results are read before the frame loop is reset.
        string serverList = EntityToLuaTools.GetServiceJson();
        bool configSaved = File.Exists(Path.Combine(run, "persistent", "config", "localconfig.json"));
        FrameLoop.Reset();
        Environment.SetEnvironmentVariable("GAME_RUN_DIR", null);
        // The assertions come after the cleanup, so a failed one still leaves GAME_RUN_DIR cleared
        // and an empty scene for later tests.
        Assert.True(opened);
        Assert.Contains("127.0.0.1", serverList);
        Assert.True(configSaved);
    }
}
