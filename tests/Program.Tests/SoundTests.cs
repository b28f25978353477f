using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Data.Containers;
using LuaInterface;
using Tower;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using WellFired;
using Xunit;
using static World;

// Map music and ambient sound, the settings' volume, cutscenes on the uSequencer timeline and their
// camera effects, the camera, and the app's pause and end; on the shipped tables and assets.
public class SoundTests
{
    class Scripts : LuaFileUtils
    {
        public string test;
        public override byte[] ReadFile(string fileName) => Encoding.UTF8.GetBytes(test);
    }

    // A run with a fresh audio manager (the frame loop's reset destroys the sources it pools).
    static void InRun(Action test) => World.InRun(() =>
    {
        try
        {
            test();
        }
        finally
        {
            CAudioManager.GetInstance().StopAll();
        }
    }, typeof(CAudioManager).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static));

    // A Lua state bound as the launcher binds it, running code.
    static LuaState Lua(string code)
    {
        LuaFileUtils saved = LuaFileUtils.Instance;
        LuaFileUtils.Instance = new Scripts { test = code };
        var state = new LuaState();
        try
        {
            LuaBinder.Bind(state);
            state.Start();
            state.DoFile("test.lua");
        }
        finally
        {
            LuaFileUtils.Instance = saved;
        }
        return state;
    }

    // The launcher as startGame leaves it: the singleton, its Lua state (running code in place of
    // main.lua) and the Lua functions it keeps. Its Awake (the start chain) does not run.
    static void WithLauncher(string code, Action<GameLauncher, LuaState> test)
    {
        LuaState state = Lua(code);
        var go = new GameObject("GameLauncher");
        go.SetActive(false);
        GameLauncher launcher = go.AddComponent<GameLauncher>();
        PropertyInfo singleton = typeof(GameLauncher).GetProperty("Singleton");
        object saved = singleton.GetValue(null);
        singleton.SetValue(null, launcher);
        foreach (var (field, value) in new (string, object)[] { ("luaState", state),
            ("pauseFunc", state.GetFunction("pause", false)), ("destroyFunc", state.GetFunction("destroy", false)) })
            typeof(GameLauncher).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(launcher, value);
        try
        {
            test(launcher, state);
        }
        finally
        {
            singleton.SetValue(null, saved);
            state.Dispose();
        }
    }

    static void Frames(float seconds)
    {
        for (int i = 0; i < Mathf.RoundToInt(seconds / 0.05f); i++)
            FrameLoop.Step(0.05f);
    }

    static bool Playing(string clip) => Source(clip)?.isPlaying == true;

    static AudioSource Source(string clip) => UnityEngine.Object.FindObjectsOfType<AudioSource>()
        .SingleOrDefault(s => s.gameObject.activeSelf && s.clip != null && s.clip.name == clip);

    [Fact]
    public void EnteringAMapPlaysItsMusicAndAmbientSoundAndLeavingStopsThem()
    {
        InRun(() => WithLauncher("", (launcher, lua) =>
        {
            CMap.GetInstance().Load(1001, new Vector3(20, 0, 20));
            AudioSource bgm, ambient;
            try
            {
                Frames(0.1f);
                bgm = Source("bgm_1001");
                ambient = Source("snd_amb_1001");
                Assert.True(bgm.isPlaying && bgm.loop);
                Assert.Equal(0.8f, bgm.volume);
                // t_map_sound 1001: one point at "26+0+20", scope 12; at 0.17 of the music volume.
                Assert.True(ambient.isPlaying && ambient.loop);
                Assert.Equal((new Vector3(26, 0, 20), 12f, 1f), (ambient.transform.position, ambient.maxDistance, ambient.spatialBlend));
                Assert.Equal(0.8f * 0.17f, ambient.volume, 5);
            }
            finally
            {
                CMap.GetInstance().UnLoad();
            }
            Assert.False(bgm.isPlaying || ambient.isPlaying);

            // Effects played next take the two sources back from the pool, as plain 2D sources.
            CAudioManager.GetInstance().PlayEffect("snd_ui_click");
            CAudioManager.GetInstance().PlayEffect("snd_ui_click");
            Frames(0.1f);
            Assert.Equal(new[] { 0f, 0f }, UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(s => s.gameObject.activeSelf).Select(s => s.spatialBlend));
        }));
    }

    // A sound paused and played again plays what was left of it and then stops: an effect resumed
    // before its end was due, and a clip paused past it.
    [Fact]
    public void APausedSoundPlayedAgainPlaysWhatWasLeftAndThenStops()
    {
        InRun(() =>
        {
            CAudioManager audio = CAudioManager.GetInstance();
            // 1 s long.
            int effect = audio.PlayEffect("snd_story_1001");
            Run(0.4f);
            audio.Pause(effect);
            Run(0.2f);
            audio.Play(effect);
            Run(0.6f);
            Assert.True(audio.IsPlaying(effect));
            Run(0.3f);
            Assert.False(audio.IsPlaying(effect));

            bool over = false;
            int clip = audio.PlayClip(AudioClip.Create("voice", 8000, 1, 8000, false, false), () => over = true);
            Run(0.5f);
            audio.Pause(clip);
            Run(1f);
            audio.Play(clip);
            Run(0.7f);
            Assert.True(over);
            Assert.False(audio.IsPlaying(clip));
        });
    }

    [Fact]
    public void AVolumeSetFromLuaChangesMusicAndAmbientButNotEffects()
    {
        InRun(() =>
        {
            CGameSetting setting = CGameSetting.GetInstance();
            object saved = setting.SndMusicVolume.Value;
            LuaState lua = Lua("function set(v) Tower.CGameSetting.GetInstance():SetValue('SndMusicVolume', v) end");
            try
            {
                // The music and the sound played through their bindings, as the screens play them.
                lua.GetFunction("SndBridge.PlayBGM").Call("bgm_1001");
                MapSoundManager.GetInstance().Initialize(1001);
                lua.GetFunction("SndBridge.PlayEffect").Call("snd_story_1001", false);
                AudioSource bgm = Source("bgm_1001"), ambient = Source("snd_amb_1001"), effect = Source("snd_story_1001");

                lua.GetFunction("set").Call(0.5);

                Assert.Equal(0.5f, bgm.volume);
                Assert.Equal(0.5f * 0.17f, ambient.volume, 5);
                Assert.Equal(0.8f, effect.volume);
            }
            finally
            {
                setting.SndMusicVolume.Value = saved;
                MapSoundManager.GetInstance().UnInitialize();
                lua.Dispose();
            }
        });
    }

    [Fact]
    public void ACutsceneFromSerialBridgeRunsItsEventsInTimeOrderAndEnds()
    {
        InRun(() => WithLauncher("ended = '' function onEnd(param, name) ended = param .. ' ' .. name end function got() return ended end", (launcher, lua) =>
        {
            CMap.GetInstance().Load(1001, new Vector3(20, 0, 20));
            try
            {
                Frames(0.1f);
                // s_story_1001: BGM off at 0, its music from 0.5 to 2, the actor moved at 1, BGM back
                // when it stops at its end (3).
                // Started through its binding, as the screens start one.
                lua.GetFunction("SerialBridge.Play").Call("s_story_1001", true, lua.GetFunction("onEnd"), "p", false, false);
                Transform actor = GameObject.Find("s_story_1001/actor").transform;
                var seen = new List<(float time, string what)>();
                string[] names = { "bgm", "music", "moved", "playing" };
                bool[] last = { true, false, false, true };
                for (int i = 1; i <= 70; i++)
                {
                    FrameLoop.Step(0.05f);
                    // The actor goes with the cutscene's object at the end.
                    bool[] now = { Playing("bgm_1001"), Playing("snd_story_1001"),
                        actor == null ? last[2] : actor.localPosition == new Vector3(0, 0, 5), SerialBridge.IsPlaying(false) };
                    for (int k = 0; k < now.Length; k++)
                        if (now[k] != last[k])
                            seen.Add((i * 0.05f, names[k] + (now[k] ? " on" : " off")));
                    last = now;
                }

                Assert.Equal(new[] { "bgm off", "music on", "moved on", "music off", "bgm on", "playing off" }, seen.Select(s => s.what));
                Assert.Equal(new[] { 0.05f, 0.5f, 1f, 2f, 3f, 3f }, seen.Select(s => s.time), new Tolerance());
                Assert.Equal("p s_story_1001", lua.GetFunction("got").Call()[0]);
                Assert.Null(GameObject.Find("s_story_1001"));
            }
            finally
            {
                CMap.GetInstance().UnLoad();
            }
        }));
    }

    [Fact]
    public void ACutscenePlayedAgainDuringTheFadeInDropsTheFirstAndRunsEachCallbackOnce()
    {
        InRun(() => WithLauncher("ended = '' function onEnd(param, name) ended = ended .. param .. ';' end function got() return ended end", (launcher, lua) =>
        {
            // The launcher's delayed calls, which the fades wait on.
            new GameObject("launcher").AddComponent<CoroutineManager>();
            LuaFunction play = lua.GetFunction("SerialBridge.Play");
            // The first waits 0.8 s behind its black screen; the second starts within it.
            play.Call("s_story_1001", true, lua.GetFunction("onEnd"), "a", true, false);
            Frames(0.3f);
            play.Call("s_story_1001", true, lua.GetFunction("onEnd"), "b", false, false);
            Frames(4f);

            Assert.Equal("a;b;", lua.GetFunction("got").Call()[0]);
            Assert.Null(GameObject.Find("s_story_1001"));
        }));
    }

    [Fact]
    public void TheSameLoadingSequenceShownAgainAfterItEndedPlaysAndRunsItsNewCallback()
    {
        InRun(() => WithLauncher("ended = '' function onEnd(param) ended = ended .. param .. ';' end function got() return ended end", (launcher, lua) =>
        {
            LuaFunction loading = lua.GetFunction("SerialBridge.SerialLoadingWithLuaCb");
            loading.Call(false, "s_story_1001", lua.GetFunction("onEnd"), "a");
            Frames(3.5f);
            loading.Call(false, "s_story_1001", lua.GetFunction("onEnd"), "b");
            Assert.True(SerialBridge.IsPlaying(false));
            Frames(3.5f);

            Assert.Equal("a;b;", lua.GetFunction("got").Call()[0]);
        }));
    }

    sealed class Tolerance : IEqualityComparer<float>
    {
        public bool Equals(float a, float b) => Math.Abs(a - b) < 0.06f;
        public int GetHashCode(float f) => 0;
    }

    [Fact]
    public void CameraEffectEventsDriveTheirImageEffectsAlongTheTimeline()
    {
        InRun(() =>
        {
            var camera = new GameObject("camera").AddComponent<Camera>();
            USSequencer seq = camera.gameObject.AddComponent<USSequencer>();
            seq.Duration = 3;
            T Event<T>(float fire, float duration) where T : USEventBase
            {
                var e = new GameObject(typeof(T).Name);
                e.transform.SetParent(camera.transform);
                T evt = e.AddComponent<T>();
                evt.FireTime = fire;
                evt.Duration = duration;
                evt.AffectedObject = camera.gameObject;
                return evt;
            }
            Event<USCameraBlurEvent>(0, 1).toBlur = true;
            USCameraFocalEvent focal = Event<USCameraFocalEvent>(0.5f, 2);
            focal.focalFrom = 10;
            focal.focalTo = 30;
            // Both last as long as their curve: blink (1, 0.5 at 0.6, 1 at 2), gray (0 to 1 over 2).
            Event<USBlingkEvent>(0, 0);
            Event<USGrayScreenEvent>(1, 0);
            seq.Play();

            seq.UpdateSequencer(0.5f);
            BlurOptimized blur = camera.GetComponent<BlurOptimized>();
            // Half way: size 6 x 0.5, downsample round(1), iterations round(1.5).
            Assert.Equal((3f, 1, 2), (blur.blurSize, blur.downsample, blur.blurIterations));
            Assert.Equal(10f, camera.GetComponent<DepthOfField>().focalLength);
            Assert.Null(camera.GetComponent<ColorCorrectionCurves>());

            seq.UpdateSequencer(0.1f);
            Assert.Equal(0.5f, camera.GetComponent<VignetteAndChromaticAberration>().intensity, 4);

            seq.UpdateSequencer(1.4f);
            // At 2 the blur (ended at 1) is gone; focal at 1.5 of 2 from 10 to 30; gray 1 into its curve.
            Assert.Null(camera.GetComponent<BlurOptimized>());
            Assert.Equal(25f, camera.GetComponent<DepthOfField>().focalLength, 4);
            Assert.Equal(0.5f, camera.GetComponent<ColorCorrectionCurves>().saturation, 4);

            seq.UpdateSequencer(1f);
            Assert.Empty(camera.GetComponents<MonoBehaviour>().Where(c => c is not USSequencer));
            Assert.False(seq.IsPlaying);
        });
    }

    [Fact]
    public void ASceneEffectShowsWhileTheRoleIsWithinItsRangeInXAndZ()
    {
        InRun(() => WithLauncher("", (launcher, lua) =>
        {
            // t_sceneeffect row: id, x range 10, z range 5, name, map file 1001, at "x,z" 20,30;
            // downloaded, so it is read before the shipped table.
            string table = PathUtil.GetBackABPath("t_sceneeffectbean.bytes");
            File.WriteAllBytes(table, Row(1, 10, 5, "eff_scene_1001", 1001, "20,30"));
            ConfigManager.Singleton.LoadBean();
            GameDataManager.Instance.t_sceneeffectContainer.loadDataFromBin();
            FieldInfo instance = typeof(SceneEffects).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static);
            object saved = instance.GetValue(null);
            instance.SetValue(null, null);
            CMap.GetInstance().Load(1001, new Vector3(20, 0, 20));
            SceneEffects.GetInstance().Init();
            try
            {
                CRole role = CRole.GetInstance();
                var shown = new List<bool>();
                foreach (Vector3 pos in new[] { new Vector3(28, 0, 34), new Vector3(28, 0, 36), new Vector3(10, 0, 25), new Vector3(9, 0, 25) })
                {
                    role.SetPosition(pos);
                    if (shown.Count == 0)
                        role.GetEventDispatcher().DispatchEvent(EEventID.RoleEnterMap_Event, null);
                    Frames(0.1f);
                    var effects = (Dictionary<int, SceneEffects.SceneEffectShowObj>)typeof(SceneEffects)
                        .GetField("m_sceneEffectMap", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(SceneEffects.GetInstance());
                    shown.Add(effects[1].m_effectObj?.GetRealObj()?.activeInHierarchy == true);
                }

                // A box, edges in: (8, 4) in, (8, 6) out, (-10, -5) in, (-11, -5) out.
                Assert.Equal(new[] { true, false, true, false }, shown);

                // A relogin (Uninit, then Init) back on the same map file loads its effects again.
                SceneEffects.GetInstance().Uninit();
                SceneEffects.GetInstance().Init();
                role.SetPosition(new Vector3(28, 0, 34));
                role.GetEventDispatcher().DispatchEvent(EEventID.RoleEnterMap_Event, null);
                Frames(0.1f);
                var again = (Dictionary<int, SceneEffects.SceneEffectShowObj>)typeof(SceneEffects)
                    .GetField("m_sceneEffectMap", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(SceneEffects.GetInstance());
                Assert.True(again.TryGetValue(1, out var effect) && effect.m_effectObj?.GetRealObj()?.activeInHierarchy == true);
            }
            finally
            {
                SceneEffects.GetInstance().Uninit();
                instance.SetValue(null, saved);
                CMap.GetInstance().UnLoad();
                File.Delete(table);
                ConfigManager.Singleton.LoadBean();
                GameDataManager.Instance.t_sceneeffectContainer.loadDataFromBin();
            }
        }));
    }

    [Fact]
    public void TheCameraSnapsToTheRoleOnAMapChangeAndThenEasesAfterItsMoves()
    {
        InRun(() =>
        {
            CGameCameraCtl ctl = CGameCameraCtl.GetInstance();
            ctl.Init();
            try
            {
                Global.g_eventDispatcher.DispatchEvent(EEventID.ChangeMap_Event);
                CRole.GetInstance().SetViewPosition(new Vector3(20, 0, 20));
                // Camera height 12 above the role, pulled back 12 / tan(45) in z less the offset 1.6.
                Vector3 snapped = new Vector3(20, 12, 20 - 12 + 1.6f);
                Assert.True(Vector3.Distance(snapped, ctl.GetCamera().transform.position) < 1e-3f);

                CRole.GetInstance().SetViewPosition(new Vector3(30, 0, 20));
                ctl.Update(0.1f);
                // dt x speed 5 = half of the way in one step.
                Assert.True(Vector3.Distance(snapped + new Vector3(5, 0, 0), ctl.GetCamera().transform.position) < 1e-3f);
            }
            finally
            {
                ctl.Uninit();
            }
        });
    }

    // A desktop player whose launcher sets runInBackground never sends OnApplicationPause: it is
    // called here as the engine sends it on a phone going to the background and back.
    [Fact]
    public void PausingAndResumingReachLuasPauseAndTheGamesEvent()
    {
        InRun(() => WithLauncher("log = '' function pause(p) log = log .. tostring(p) .. ';' end function got() return log end", (launcher, lua) =>
        {
            var events = new List<bool>();
            Global.g_eventDispatcher.AddEventListener(EEventID.ApplicationPause_Event, p => events.Add(((BoolParam)p).value), this);
            try
            {
                launcher.OnApplicationPause(true);
                launcher.OnApplicationPause(false);
            }
            finally
            {
                Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
            }

            Assert.Equal("true;false;", lua.GetFunction("got").Call()[0]);
            Assert.Equal(new[] { true, false }, events);
        }));
    }

    // The program's end: the host's frame loop destroys the launcher, whose OnDestroy is called
    // here as the engine calls it.
    [Fact]
    public void QuittingClosesTheGameWorldAndChatConnections()
    {
        InRun(() => WithLauncher("", (launcher, lua) =>
        {
            // The launcher's teardown (StartTests) stops the network threads without waiting for them.
            Thread.Sleep(150);
            var ends = new List<(TcpListener listener, Socket socket)>();
            try
            {
                foreach (var (manager, connect) in new (NetworkManager, Action<int>)[] {
                    (NetworkManager.GetInstance(), port => MessageHandle.GetInstance().BeginConnect("127.0.0.1", port)),
                    (NetworkManager.GetOtherInstance(), port => OtherMsgHandler.GetInstance().BeginConnect("127.0.0.1", port)),
                    (NetworkManager.GetChatInstance(), port => WorkChatHandle.GetInstance().BeginConnect("127.0.0.1", port)) })
                {
                    var listener = new TcpListener(IPAddress.Loopback, 0);
                    listener.Start();
                    manager.StartNetworkManager();
                    connect(((IPEndPoint)listener.LocalEndpoint).Port);
                    Socket socket = listener.AcceptSocket();
                    socket.ReceiveTimeout = 3000;
                    ends.Add((listener, socket));
                    for (int i = 0; i < 300 && !manager.IsConnect(); i++) Thread.Sleep(10);
                }

                typeof(GameLauncher).GetMethod("OnDestroy", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(launcher, null);

                foreach (var end in ends)
                {
                    // Pings may come first; then the client's close.
                    var buf = new byte[4096];
                    int n;
                    do n = end.socket.Receive(buf); while (n > 0);
                }
                Assert.False(NetworkManager.GetInstance().IsConnect() || NetworkManager.GetOtherInstance().IsConnect() || NetworkManager.GetChatInstance().IsConnect());
            }
            finally
            {
                foreach (var end in ends) { end.socket.Close(); end.listener.Stop(); }
                MessageHandle.GetInstance().Clear();
                OtherMsgHandler.GetInstance().Clear();
                WorkChatHandle.GetInstance().Clear();
            }
        }));
    }
}
