using System.Text;
using LuaInterface;
using Tower;
using Xunit;

public class LuaTests
{
    class Scripts : LuaFileUtils
    {
        public string code;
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
        LuaFileUtils.Instance = saved;
        return state;
    }

    [Fact]
    public void LuaRaisesAGameEventThroughTheBoundDispatcher()
    {
        bool raised = false;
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
        Assert.Contains("invalid arguments to method: Tower.CEventDispatcher.DispatchEvent", (string)r[1]);
    }

    [Fact]
    public void LuaNumbersReachCSharpAsDoubles()
    {
        LuaState state = Run("function answer() return 42, 'a' .. 1 end");

        object[] r = state.GetFunction("answer").Call();

        state.Dispose();
        Assert.Equal(42.0, r[0]);
        Assert.Equal("a1", r[1]);
    }
}
