/*
 * Tests the resource layer against real files on disk. Each test runs in a throwaway run folder
 * chosen through GAME_RUN_DIR, writes bundles into its download folder, advances frames with
 * FrameLoop.Step, and then checks load counts, instancing, recycling and map-entry downloads.
 * InRun resets the frame loop and the paths before and after every test, so the tests share that
 * process-wide state one at a time. The download tests swap in their own loading screen and empty
 * InGameForceFileList's private fileMap by reflection, and they undo both in finally blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using LuaInterface;
using Tower;
using UnityEngine;
using Xunit;

public class ResourceTests
{
    // A fresh run folder; its download folder (persistentDataPath/ab, read before StreamingAssets) takes the test bundles.
    static void InRun(Action<string> test)
    {
        // The "N" format gives 32 hex digits with no dashes, so every call gets a new folder.
        string run = Path.Combine(Path.GetTempPath(), "res-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_RUN_DIR", run);
        // The frame loop is reset on both sides of the test, and the paths are recomputed from the
        // variable, so each test starts from the same state and leaves it behind.
        FrameLoop.Reset();
        PathUtil.InitPath();
        try
        {
            // The test gets only the download folder, where every bundle it writes is placed.
            test(PathUtil.GetBackABPath());
        }
        finally
        {
            FrameLoop.Reset();
            Environment.SetEnvironmentVariable("GAME_RUN_DIR", null);
            PathUtil.InitPath();
            // Recursive delete removes the bundles, the server folder and anything the code under
            // test wrote. It runs after the paths are restored.
            Directory.Delete(run, true);
        }
    }

    // Bundle names are new to the process, as the cache outlives a test.
    static string NewName() => "t" + Guid.NewGuid().ToString("N");

    /// <summary>
    /// The bundle is a plain file whose content is its own name. It serves where only the load
    /// counts matter.
    /// </summary>
    static string TextBundle(string ab)
    {
        string name = NewName();
        File.WriteAllText(Path.Combine(ab, name), name);
        return name;
    }

    // One file, a zip of the bundle folder, as a downloaded bundle is.
    static string PrefabBundle(string ab, string prefabFile)
    {
        string name = NewName();
        // Create mode writes a new zip at the bundle path, with one entry named after the bundle
        // plus ".prefab".
        using (ZipArchive zip = ZipFile.Open(Path.Combine(ab, name), ZipArchiveMode.Create))
            zip.CreateEntryFromFile(prefabFile, name + ".prefab");
        return name;
    }

    /// <summary>
    /// Steps at most 200 frames of 1/30 s, sleeping 5 ms after each, and returns quietly on
    /// timeout. Callers therefore assert the outcome themselves.
    /// </summary>
    static void StepUntil(Func<bool> done)
    {
        for (int i = 0; i < 200 && !done(); i++)
        {
            FrameLoop.Step(1f / 30);
            Thread.Sleep(5);
        }
    }

    /// <summary>
    /// Trace: held is handed out twice (LoadObjSync, GetLoadedObj) and returned once, so one
    /// hand-out is still out. free is only requested. kept is returned but marked const. The first
    /// GC frees only free. After held's second return and the const mark's removal, the second GC
    /// frees both.
    /// </summary>
    [Fact]
    public void CountsFollowHandOutsAndReturnsAndGCFreesOnlyWhatNothingHoldsAndIsNotConst()
    {
        InRun(ab =>
        {
            ResManager res = ResManager.Singleton;
            string held = TextBundle(ab), free = TextBundle(ab), kept = TextBundle(ab);
            res.LoadObjSync(held);
            res.GetLoadedObj(held);
            res.ReturnObj(held);
            res.Request(free, null, false);
            res.LoadObjSync(kept);
            res.ReturnObj(kept);
            res.AddConstRes(kept);

            res.GC();
            // The load states are captured between the two GCs, because the second GC changes
            // them.
            bool[] afterFirst = { res.IsLoaded(held), res.IsLoaded(free), res.IsLoaded(kept) };
            res.ReturnObj(held);
            res.RemoveConstRes(kept);
            res.GC();

            Assert.Equal(new[] { true, false, true }, afterFirst);
            Assert.False(res.IsLoaded(held) || res.IsLoaded(kept));
        });
    }

    [Fact]
    public void ANamePlatePrefabInstantiatesWithItsChildrenAndComponents()
    {
        InRun(ab =>
        {
            // The shipped prefab under a name of its own: the start may have loaded the shipped one already.
            string name = PrefabBundle(ab, Path.Combine(Application.streamingAssetsPath, "wnd_hangPoint", "wnd_hangPoint.prefab"));
            // Request loads asynchronously, so a CoroutineManager must exist to host the work
            // before the request is made.
            new GameObject("launcher").AddComponent<CoroutineManager>();
            GameObject plate = null;

            // The callback takes a hand-out of the loaded GameObject. It is given back with
            // ReturnObj at the end.
            SingletonTemplate<Resource>.Singleton.Request(name, n => plate = SingletonTemplate<Resource>.Singleton.GetLoadedObj(n, n, typeof(GameObject)) as GameObject);
            StepUntil(() => plate != null);
            plate.AddComponent<HangPointWnd>();
            ZUIProgressBar bar = plate.transform.Find("WindowContent/hang/HP/proBarHp").GetComponent<ZUIProgressBar>();
            // The asserts show that setting Value leaves the bar inactive, that Foreground is its
            // first child, and that the child's ZUIImage fillAmount takes the value 0.25.
            bar.Value = 0.25f;

            Assert.False(bar.gameObject.activeSelf);
            Assert.Same(bar.transform.GetChild(0).gameObject, bar.Foreground);
            Assert.Equal(0.25f, bar.Foreground.GetComponent<ZUIImage>().fillAmount);
            SingletonTemplate<Resource>.Singleton.ReturnObj(name);
            // Returning the hand-out and then GCObj drops the bundle, so no later test finds it
            // loaded.
            SingletonTemplate<Resource>.Singleton.GCObj(name);
        });
    }

    [Fact]
    public void ARecycledCloneComesBackAndKeepsItsAssetUntilTheCacheIsCleared()
    {
        InRun(ab =>
        {
            ResManager res = ResManager.Singleton;
            string name = PrefabBundle(ab, Path.Combine(Application.streamingAssetsPath, "wnd_hangPoint_npc", "wnd_hangPoint_npc.prefab"));
            // first is a clone that gets recycled, and its hand-out is returned. The next
            // GetLoadedObj gives that same clone back.
            var first = (GameObject)res.LoadObjSync(name);
            res.RecycleObj(first);
            res.ReturnObj(name);
            var second = (GameObject)res.GetLoadedObj(name);
            res.RecycleObj(second);
            res.ReturnObj(name);

            // A plain GC keeps the asset while a recycled clone is cached. GC(true) clears the
            // cache, and then the asset is freed.
            res.GC();
            bool keptWhileCached = res.IsLoaded(name);
            res.GC(true);

            Assert.Same(first, second);
            Assert.True(keptWhileCached);
            Assert.False(res.IsLoaded(name));
        });
    }

    [Fact]
    public void AChildTurnedUnderAParentStillShowingItsTemporaryModelTakesItsOwnModel()
    {
        InRun(ab =>
        {
            string prefab = Path.Combine(Application.streamingAssetsPath, "wnd_hangPoint_npc", "wnd_hangPoint_npc.prefab");
            // Three bundles come from the same prefab file. tem is the temporary model that both
            // objects show until their own bundle arrives.
            string tem = PrefabBundle(ab, prefab), childRes = PrefabBundle(ab, prefab), parentRes = PrefabBundle(ab, prefab);
            new GameObject("launcher").AddComponent<CoroutineManager>();
            CGo child = new CGo(), parent = new CGo();
            // The child asked first, so its model comes in while the parent still shows its temporary one.
            child.Load(childRes, tem);
            parent.Load(parentRes, tem);
            child.SetParent(parent);
            // The rotation is set while the parent may still be showing tem, which is the case the
            // test covers.
            child.SetRotation(new Vector3(0, 90, 0), true);

            // A replay that never ends would hang the frame, so the frames run aside under a time limit.
            bool arrived = Task.Run(() => StepUntil(() => child.IsLoaded())).Wait(TimeSpan.FromSeconds(10));
            // The child is detached before either object unloads.
            child.SetParent(null);
            child.Unload();
            parent.Unload();

            Assert.True(arrived);
        });
    }

    // The download screen is main.lua's CWndFakeLoading, which the bridge takes once from the launcher's Lua state; the
    // launcher runs once in the tests, so the bridge gets a screen of its own here.
    static LuaState UseLoadingScreen(string folder, out Action restore)
    {
        // The script only defines CWndFakeLoading with an empty SetDownloadProgress, so progress
        // calls reach a table that does nothing.
        string script = Path.Combine(folder, "screen.lua");
        File.WriteAllText(script, "CWndFakeLoading = { SetDownloadProgress = function(loaded, total) end }");
        LuaFileUtils files = LuaFileUtils.Instance;
        // The global LuaFileUtils is replaced with a new one only while the script runs and is put
        // back at once.
        LuaFileUtils.Instance = new LuaFileUtils();
        var state = new LuaState();
        state.DoFile(script);
        LuaFileUtils.Instance = files;
        FieldInfo instance = typeof(DownloadLoadingBridge).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);
        object saved = instance.GetValue(null);
        // The bridge is created without running its constructor; only its luaTable field is set.
        // restore puts the saved instance back, and the caller must also dispose the returned
        // state.
        object bridge = RuntimeHelpers.GetUninitializedObject(typeof(DownloadLoadingBridge));
        typeof(DownloadLoadingBridge).GetField("luaTable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(bridge, state.GetTable("CWndFakeLoading"));
        instance.SetValue(null, bridge);
        restore = () => instance.SetValue(null, saved);
        return state;
    }

    [Fact]
    public void EnteringAMapDownloadsTheBackListsBundlesNotYetLocal()
    {
        InRun(ab =>
        {
            // The server folder is two levels above the download folder, so the files it serves
            // are not themselves in the download folder.
            string server = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(ab)), "server");
            string name = NewName();
            Directory.CreateDirectory(Path.Combine(server, "res"));
            File.WriteAllText(Path.Combine(server, "res", name), "v2");
            // One back-list entry at version 2, level 0, whose server copy holds "v2".
            File.WriteAllText(Path.Combine(server, "backfilelist.json"), "[{\"res\": \"" + name + "\", \"ver\": 2, \"level\": 0}]");
            new GameObject("launcher").AddComponent<CoroutineManager>();
            LuaState screen = UseLoadingScreen(server, out Action restore);
            // Only this list's entry: not the shipped list's, which an earlier start may have read.
            var fileMap = (IDictionary)typeof(InGameForceFileList).GetField("fileMap", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(InGameForceFileList.Singleton);
            fileMap.Clear();
            bool done = false, left = true;
            try
            {
                ReadBackList(server);

                // Begin calls back once the listed files are in. left then shows that nothing is
                // still waiting.
                InGameForceFileList.Singleton.Begin(() => done = true);
                StepUntil(() => done);
                left = InGameForceFileList.Singleton.HasFileToDownload();
                // The runner, released when all are in, ends on the next frame.
                FrameLoop.Step(1f / 30);
            }
            finally
            {
                restore();
                screen.Dispose();
                fileMap.Remove(name);
            }

            // IsLoaded is asked for version 2, which only the downloaded copy has.
            bool loaded = ABManager.Singleton.IsLoaded(name, 2);
            PlayerPrefs.DeleteKey("ABVersion_" + name); // where ABManager keeps the local version
            Assert.True(done);
            Assert.False(left);
            Assert.True(loaded);
            // The download folder holding "v2" shows that the server copy landed there.
            Assert.Equal("v2", File.ReadAllText(Path.Combine(ab, name)));
        });
    }

    // The back list and its files from the server folder, read as the start chain reads them.
    static void ReadBackList(string server)
    {
        BackFileList.Singleton.Reset("2");
        BackFileList.Singleton.SetUrlList(new List<UrlEntry> { new UrlEntry { url = "file://" + server + "/backfilelist.json", random = 1 } });
        BackFileList.Singleton.SetDownloadUrl(new List<UrlEntry> { new UrlEntry { url = "file://" + server + "/res/", random = 1 } });
        BackFileList.Singleton.CheckUpdate(null, false);
        // Returns once InGameForceFileList has something to download. After 200 frames it returns
        // anyway, and the test's asserts catch that case.
        StepUntil(() => InGameForceFileList.Singleton.HasFileToDownload());
    }

    /// <summary>
    /// Only missing has to be fetched; local is already at version 2. answers counts the callbacks,
    /// so a second answer would fail the test.
    /// </summary>
    [Fact]
    public void EnteringAMapWhoseBackListIsPartlyLocalDownloadsTheRestAndAnswersOnce()
    {
        InRun(ab =>
        {
            string server = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(ab)), "server");
            string missing = NewName(), local = NewName();
            Directory.CreateDirectory(Path.Combine(server, "res"));
            File.WriteAllText(Path.Combine(server, "res", missing), "v2");
            File.WriteAllText(Path.Combine(server, "backfilelist.json"),
                "[{\"res\": \"" + missing + "\", \"ver\": 2, \"level\": 0}, {\"res\": \"" + local + "\", \"ver\": 2, \"level\": 1}]");
            new GameObject("launcher").AddComponent<CoroutineManager>();
            LuaState screen = UseLoadingScreen(server, out Action restore);
            var fileMap = (IDictionary)typeof(InGameForceFileList).GetField("fileMap", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(InGameForceFileList.Singleton);
            fileMap.Clear();
            int answers = 0;
            try
            {
                ReadBackList(server);
                // The level 1 entry came in the background meanwhile, as ABDownLoader leaves it: its file and its local version.
                File.WriteAllText(Path.Combine(ab, local), "v2");
                PlayerPrefs.SetInt("ABVersion_" + local, 2);

                InGameForceFileList.Singleton.Begin(() => answers++);
                StepUntil(() => answers > 0);
                // One more frame after the first answer gives a second answer the chance to show
                // up in the count.
                FrameLoop.Step(1f / 30);
            }
            finally
            {
                restore();
                screen.Dispose();
                fileMap.Remove(missing);
                fileMap.Remove(local);
                PlayerPrefs.DeleteKey("ABVersion_" + missing);
                PlayerPrefs.DeleteKey("ABVersion_" + local);
            }

            Assert.Equal(1, answers);
            Assert.Equal("v2", File.ReadAllText(Path.Combine(ab, missing)));
        });
    }
}
