/*
 * Runs short Lua chunks against the bound C# API. Run installs a Scripts loader that returns the
 * given code for every file, binds and starts a fresh LuaState, runs test.lua and restores the
 * loader. Each test then calls Lua globals as LuaFunction, disposes the state, and asserts only
 * afterwards. Tests that create Setting values run inside InRunFolder, so the PlayerPrefs they
 * write land in a temporary folder that is deleted after.
 */
using System;
using System.IO;
using System.Text;
using LuaInterface;
using Tower;
using UnityEngine;
using Xunit;

public class LuaTests
{
    class Scripts : LuaFileUtils
    {
        public string code;
        /// <summary>
        /// fileName is ignored, so test.lua and any file it requires read the same code.
        /// </summary>
        public override byte[] ReadFile(string fileName) => Encoding.UTF8.GetBytes(code);
    }

    static LuaState Run(string code)
    {
        LuaFileUtils saved = LuaFileUtils.Instance;
        LuaFileUtils.Instance = new Scripts { code = code };
        var state = new LuaState();
        LuaBinder.Bind(state);
        state.Start();
        state.DoFile("test.lua");
        // Restored only after DoFile, since the chunk runs and requires through this loader.
        LuaFileUtils.Instance = saved;
        return state;
    }

    // Settings read and write PlayerPrefs, which live in the run folder.
    static void InRunFolder(Action test)
    {
        string run = Path.Combine(Path.GetTempPath(), "lua-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_RUN_DIR", run);
        try
        {
            test();
        }
        finally
        {
            // The key the settings tests write is deleted and saved before the folder goes, so it
            // is not read back later.
            PlayerPrefs.DeleteKey("LuaTests");
            PlayerPrefs.Save();
            Environment.SetEnvironmentVariable("GAME_RUN_DIR", null);
            Directory.Delete(run, true);
        }
    }

    [Fact]
    public void LuaRaisesAGameEventThroughTheBoundDispatcher()
    {
        bool raised = false;
        // raised becomes true only when the payload is null, which is how Lua's nil must arrive.
        Global.g_eventDispatcher.AddEventListener(EEventID.LoginWndOpen_Event, p => raised = p == null, this);

        LuaState state = Run("Tower.Global.g_eventDispatcher:DispatchEvent(Tower.EEventID.LoginWndOpen_Event, nil)");

        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        state.Dispose();
        Assert.True(raised);
    }

    [Fact]
    public void AWrapRefusingItsArgumentsRaisesALuaErrorThatPcallCatches()
    {
        LuaState state = Run(@"
            ok, err = pcall(function() Tower.Global.g_eventDispatcher:DispatchEvent() end)
            function result() return ok, err end");

        object[] r = state.GetFunction("result").Call();

        state.Dispose();
        Assert.Equal(false, r[0]);
        // This is the text the wrap's argument check raises when no overload matches; pcall
        // returns it as err.
        Assert.Contains("invalid arguments to method: Tower.CEventDispatcher.DispatchEvent", (string)r[1]);
    }

    [Fact]
    public void LuaNumbersReachCSharpAsDoubles()
    {
        LuaState state = Run("function answer() return 42, 'a' .. 1 end");

        object[] r = state.GetFunction("answer").Call();

        state.Dispose();
        // 42 comes back as the double 42.0, not as an int; the concatenation turns the number 1
        // into the text "1".
        Assert.Equal(42.0, r[0]);
        Assert.Equal("a1", r[1]);
    }

    [Fact]
    public void LuaReadsAnEEventIDAndHandsItBackAsTheEnum()
    {
        LuaState state = Run($@"
            function id()
                local e = Tower.EEventID.IntToEnum({(int)EEventID.SplashEnd})
                return e == Tower.EEventID.SplashEnd, e
            end");

        object[] r = state.GetFunction("id").Call();

        state.Dispose();
        Assert.Equal(new object[] { true, EEventID.SplashEnd }, r);
    }

    [Fact]
    public void AWrappedObjectGivesBackWhatLuaPutInItNilAsNullAndADestroyedObjectAsNil() => InRunFolder(() =>
    {
        var go = new GameObject("kept");
        LuaState state = Run(@"
            function keep(go) setting = Tower.CGameSetting.Setting.New('LuaTests', go, nil) end
            function read() return setting.Value end");

        state.GetFunction("keep").Call(go);
        object alive = state.GetFunction("read").Call()[0];
        GameObject.DestroyImmediate(go);
        // After DestroyImmediate the same setting reads as nil, which reaches C# as null.
        object destroyed = state.GetFunction("read").Call()[0];

        state.Dispose();
        Assert.Same(go, alive);
        Assert.Null(destroyed);
    });

    [Fact]
    public void CSharpCallsALuaFunctionThroughADelegateFactoryDelegate() => InRunFolder(() =>
    {
        LuaState state = Run(@"
            setting = Tower.CGameSetting.Setting.New('LuaTests', 1, function(key) heard = key end)
            setting.Value = 2
            function result() return heard end");

        object[] r = state.GetFunction("result").Call();

        state.Dispose();
        Assert.Equal("LuaTests", r[0]);
    });

    [Fact]
    public void ATweenGetterMadeFromALuaFunctionReturnsWhatTheFunctionReturns()
    {
        LuaState state = Run("function get() return 1.5 end");
        // DelegateFactory wraps the LuaFunction as a DOGetter<float>; 1.5 is exact as a float, so
        // the Lua double converts without loss.
        var get = (DG.Tweening.Core.DOGetter<float>)DelegateFactory.CreateDelegate(typeof(DG.Tweening.Core.DOGetter<float>), state.GetFunction("get"));

        float value = get();

        state.Dispose();
        Assert.Equal(1.5f, value);
    }
}
