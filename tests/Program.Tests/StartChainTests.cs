using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Data.Containers;
using LuaInterface;
using UnityEngine;
using Xunit;
using static World;

public class StartChainTests
{
    // The start-up screen's popups as the bridge calls them: each is noted; only the update popup answers yes by itself.
    const string Screen = @"
        shown = ''
        function updateProgress(loaded, total, type) end
        function showNewAppPopup(oldVer, newVer, size) shown = shown .. 'new app ' .. oldVer .. ' ' .. newVer .. ';' end
        function showUpdatePopup(title, tip, size) shown = shown .. 'update ' .. math.tointeger(size) .. ';' StartUpLuaBridge.Singleton:OnChooseYes() end
        function showNoNetPopup() shown = shown .. 'no net;' end
        function showWriteFileErrorPopup() shown = shown .. 'write error;' end
        function result() return shown end";

    // A fresh run folder whose saved local config (resources 1.0.0) names the version file in the test's server folder.
    static void InRun(Action<string, LuaState> test)
    {
        string run = Path.Combine(Path.GetTempPath(), "chain-" + Guid.NewGuid().ToString("N"));
        string server = Path.Combine(run, "server");
        Directory.CreateDirectory(Path.Combine(server, "res"));
        Environment.SetEnvironmentVariable("GAME_RUN_DIR", run);
        FrameLoop.Reset();
        new GameObject("launcher").AddComponent<CoroutineManager>();
        // VersionConfig is reset before the paths and config are set up, so nothing from an
        // earlier test carries over.
        VersionConfig.Singleton.Reset(null);
        PathUtil.InitPath();
        LocalConfig.Singleton.Init();
        LocalConfig.Singleton.ForceResVersion = "1.0.0";
        LocalConfig.Singleton.SetUrlList(new List<UrlEntry> { new UrlEntry { url = "file://" + Path.Combine(server, "version.json"), random = 1 } });
        // The config is saved so that Start's LocalConfig.Init reads back these values.
        LocalConfig.Singleton.SaveToLocal();

        File.WriteAllText(Path.Combine(run, "screen.lua"), Screen);
        LuaFileUtils files = LuaFileUtils.Instance;
        LuaFileUtils.Instance = new LuaFileUtils();
        var screen = new LuaState();
        // Binding exposes the C# types to the script, which needs them for
        // StartUpLuaBridge.Singleton:OnChooseYes().
        LuaBinder.Bind(screen);
        screen.Start();
        screen.DoFile(Path.Combine(run, "screen.lua"));
        LuaFileUtils.Instance = files;
        StartUpLuaBridge.Singleton.Init(screen);
        try
        {
            test(server, screen);
        }
        finally
        {
            VersionConfig.Singleton.Reset(null);
            // PlayerPrefs outlive the run folder, so the version saved for a.txt is deleted here.
            PlayerPrefs.DeleteKey("ABVersion_a.txt");
            FrameLoop.Reset();
            screen.Dispose();
            Environment.SetEnvironmentVariable("GAME_RUN_DIR", null);
            Directory.Delete(run, true);
        }
    }

    // StartUpManager's steps from the local config to the end of the forced update (onSplashEnd, checkAppUpdate,
    // downloadFileList), each started from the callback of the one before.
    static void Start(Action done)
    {
        PathUtil.InitPath();
        LocalConfig.Singleton.Init();
        VersionConfig.Singleton.SetUrlList(LocalConfig.Singleton.ConfigUrlList);
        VersionConfig.Singleton.CheckUpdate(() =>
        {
            // The URLs from the version file replace the local ones and are saved before the app
            // check begins.
            LocalConfig.Singleton.SetUrlList(VersionConfig.Singleton.ConfigUrlList);
            LocalConfig.Singleton.SaveToLocal();
            AppForceUpdater.Singleton.Reset(VersionConfig.Singleton.AppVersion);
            AppForceUpdater.Singleton.SetUrlList(VersionConfig.Singleton.AppUrlList);
            ForceFileList.Singleton.Reset(VersionConfig.Singleton.ForceResVersion);
            ForceFileList.Singleton.SetUrlList(VersionConfig.Singleton.ForceResUrlList);
            ForceFileList.Singleton.SetDownloadUrl(VersionConfig.Singleton.ForceDownloadUrlList);
            // ForceFileList is given the saved local version. done runs only after the new
            // resource version is saved.
            AppForceUpdater.Singleton.CheckUpdate(() => ForceFileList.Singleton.CheckUpdate(LocalConfig.Singleton.LocalForceResVersion, () =>
            {
                LocalConfig.Singleton.ForceResVersion = VersionConfig.Singleton.ForceResVersion;
                LocalConfig.Singleton.SaveToLocal();
                done();
            }), false);
        }, false);
    }

    static void Serve(string server, string appVersion, string resVersion)
    {
        // The list and download URLs are relative. The tests place forcefilelist.json and res/ in
        // the server folder next to version.json.
        File.WriteAllText(Path.Combine(server, "version.json"), "{\"appVersion\": \"" + appVersion + "\", \"forceResVersion\": \"" + resVersion + "\"," +
            " \"appUrls\": [{\"url\": \"app.apk\", \"random\": 1}], \"forceResUrls\": [{\"url\": \"forcefilelist.json\", \"random\": 1}]," +
            " \"forceDownloadUrls\": [{\"url\": \"res/\", \"random\": 1}]}");
    }

    static string Shown(LuaState screen) => (string)screen.GetFunction("result").Call()[0];

    /// <summary>
    /// Allows up to 300 frames, more than the resource tests, since the chain runs several
    /// downloads one after another.
    /// </summary>
    static void StepUntil(Func<bool> done)
    {
        for (int i = 0; i < 300 && !done(); i++)
        {
            FrameLoop.Step(1f / 30);
            Thread.Sleep(5);
        }
    }

    [Fact]
    public void ANewerAppOnTheServerShowsTheNewAppPopupInsteadOfGoingOn()
    {
        InRun((server, screen) =>
        {
            // An app version of 9.9.9 is newer than the local one, so the chain stops at the popup
            // and done never runs.
            Serve(server, "9.9.9", "1.0.0");
            bool done = false;

            Start(() => done = true);
            StepUntil(() => Shown(screen) != "");

            Assert.Equal("new app " + LocalConfig.Singleton.AppVersion + " 9.9.9;", Shown(screen));
            Assert.False(done);
        });
    }

    [Fact]
    public void ForcedFilesAboveTheLocalVersionLandInTheDownloadFolderAndTheSavedVersionMovesOn()
    {
        InRun((server, screen) =>
        {
            Serve(server, LocalConfig.Singleton.AppVersion, "1.0.1");
            File.WriteAllText(Path.Combine(server, "res", "a.txt"), "v2");
            // The md5 is the lower-case hex digest of the same "v2" bytes that the server file
            // holds.
            string md5 = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes("v2"))).ToLower();
            // "old" is at the local version (1.0.0 counts 1) and not on the server: fetching it would fail.
            File.WriteAllText(Path.Combine(server, "forcefilelist.json"),
                "[{\"res\": \"a.txt\", \"ver\": 2, \"size\": 2, \"md5\": \"" + md5 + "\"}, {\"res\": \"old\", \"ver\": 1, \"size\": 5}]");
            bool done = false;

            Start(() => done = true);
            StepUntil(() => done);
            // Init is called again to read back the config that the chain saved.
            LocalConfig.Singleton.Init();

            // The size 2 counts only a.txt; old's size of 5 is left out because it is not above
            // the local version.
            Assert.Equal("update 2;", Shown(screen));
            Assert.Equal(new[] { PathUtil.GetBackABPath("a.txt") }, Directory.GetFiles(PathUtil.GetBackABPath()));
            Assert.Equal("v2", File.ReadAllText(PathUtil.GetBackABPath("a.txt")));
            Assert.Equal("1.0.1", LocalConfig.Singleton.LocalForceResVersion);
        });
    }

    [Fact]
    public void AForcedTableUpdateIsTheTableLoadedAfterIt()
    {
        var container = GameDataManager.Instance.t_display_settingContainer;
        int rows = 0;
        InRun((server, screen) =>
        {
            // The shipped display settings and a row 4, under the table's own name (read lower-cased).
            byte[] table = File.ReadAllBytes(Path.Combine(Application.streamingAssetsPath, "t_display_settingBean.bytes"))
                .Concat(Row(Enumerable.Repeat<object>(4, 16).ToArray())).ToArray();
            Serve(server, LocalConfig.Singleton.AppVersion, "1.0.1");
            File.WriteAllBytes(Path.Combine(server, "res", "t_display_settingBean.bytes"), table);
            File.WriteAllText(Path.Combine(server, "forcefilelist.json"), "[{\"res\": \"t_display_settingBean.bytes\", \"ver\": 2, \"size\": " +
                table.Length + ", \"md5\": \"" + Convert.ToHexString(MD5.HashData(table)).ToLower() + "\"}]");
            bool done = false;

            Start(() => done = true);
            StepUntil(() => done);
            // As startGame: LoadBean, then the table's load in loadAll.
            ConfigManager.Singleton.LoadBean();
            container.loadDataFromBin();
            // rows is the number of rows loaded from the downloaded table.
            rows = container.getList().Count;
            PlayerPrefs.DeleteKey("ABVersion_t_display_settingBean.bytes");
        });
        // After the run the paths are back to their defaults, and the table is reloaded so that
        // later tests see the shipped data.
        PathUtil.InitPath();
        ConfigManager.Singleton.LoadBean();
        container.loadDataFromBin();

        Assert.Equal(4, rows);
    }

    [Fact]
    public void WithTheResourcesCurrentTheChainGoesOnWithoutFetchingTheList()
    {
        InRun((server, screen) =>
        {
            // No forcefilelist.json on the server: fetching it would fail.
            Serve(server, LocalConfig.Singleton.AppVersion, "1.0.0");
            bool done = false;

            Start(() => done = true);
            StepUntil(() => done);

            Assert.True(done);
            Assert.Equal("", Shown(screen));
            Assert.Empty(Directory.GetFiles(PathUtil.GetBackABPath()));
        });
    }

    [Fact]
    public void AnUnreachableVersionFileShowsTheNoNetPopupAndARetryGoesOn()
    {
        InRun((server, screen) =>
        {
            bool done = false;

            // version.json does not exist yet, so the chain shows the no-net popup and waits.
            Start(() => done = true);
            StepUntil(() => Shown(screen) != "");
            bool waited = !done;
            Serve(server, LocalConfig.Singleton.AppVersion, "1.0.0");
            // Once the file is served, choosing yes retries, and the chain then runs to done
            // without showing another popup.
            StartUpLuaBridge.Singleton.OnChooseYes();
            StepUntil(() => done);

            Assert.Equal("no net;", Shown(screen));
            Assert.True(waited);
            Assert.True(done);
        });
    }
}
