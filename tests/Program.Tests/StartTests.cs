using System;
using System.IO;
using System.Threading;
using Tower;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheStartChainRunsFromTheLauncherToTheLoginWindow()
    {
        string run = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_RUN_DIR", run);
        FrameLoop.Reset();
        bool opened = false;
        Global.g_eventDispatcher.AddEventListener(EEventID.LoginWndOpen_Event, p => opened = true, this);

        new GameObject("GameLauncher").AddComponent<GameLauncher>();
        for (int i = 0; i < 300 && !(opened && !string.IsNullOrEmpty(EntityToLuaTools.GetServiceJson())); i++)
        {
            FrameLoop.Step(1f / 30);
            Thread.Sleep(5);
        }

        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        string serverList = EntityToLuaTools.GetServiceJson();
        bool configSaved = File.Exists(Path.Combine(run, "persistent", "config", "localconfig.json"));
        FrameLoop.Reset();
        Environment.SetEnvironmentVariable("GAME_RUN_DIR", null);
        Assert.True(opened);
        Assert.Contains("127.0.0.1", serverList);
        Assert.True(configSaved);
    }
}
