using System;

/// <summary>
/// Factory for Tower.CGameSetting.Setting.Fun, the change callback a Lua-made Setting takes
/// (Setting.New(key, value, func)).
/// </summary>
public static partial class DelegateFactory {
    public static Delegate Tower_CGameSetting_Setting_Fun(LuaInterface.LuaFunction func) {
        if (func == null)
        {
            Tower.CGameSetting.Setting.Fun fn = delegate { };
            return fn;
        }

        Tower.CGameSetting.Setting.Fun fn1 = new Tower_CGameSetting_Setting_Fun_Event(func).Call;
        return fn1;
    }

    class Tower_CGameSetting_Setting_Fun_Event : LuaInterface.LuaDelegate {
        public Tower_CGameSetting_Setting_Fun_Event(LuaInterface.LuaFunction func) : base(func) { }

        /// <summary>
        /// The argument is the key of the setting whose value changed.
        /// </summary>
        public void Call(string param0) {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }
}
