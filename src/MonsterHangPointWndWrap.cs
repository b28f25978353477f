using System;
using LuaInterface;

/// <summary>
/// Lua binding for MonsterHangPointWnd: the script "InGame/MonsterHangPointWnd" starts the label
/// through Init with the CMonsterSelectParam that CMonster and CPlayerInput pass to OpenWindow.
/// </summary>
public class MonsterHangPointWndWrap
{
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(MonsterHangPointWnd), typeof(UnityEngine.MonoBehaviour), null);
        L.RegFunction("Init", Init);
        L.EndClass();
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Init(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            MonsterHangPointWnd obj = (MonsterHangPointWnd)ToLua.CheckObject(L, 1, typeof(MonsterHangPointWnd));
            Tower.IParam arg0 = (Tower.IParam)ToLua.CheckObject(L, 2, typeof(Tower.IParam));
            obj.Init(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }
}
