/*
 * Helpers call Lua functions through the BeginPCall, PCall, EndPCall sequence, with or without a
 * typed return value. They also create directories and bind debug triggers to Lua callbacks. The
 * two [NoToLua] methods are marked to stay out of Lua and are meant for C# callers.
 */
using UnityEngine;
using LuaInterface;
using Tower;
using System;
using System.IO;

/**@brief 对Lua层开放的接口*/
public static class uLuaTools
{
    /**Lua调用Debuger接口时一定注册非GC调用(BeginPCall)*/
    [NoToLua]
    public static void NoGCVoidLuaFuncCall(this LuaFunction func, params object[] param)
    {
        // A null function makes the call do nothing.
        if (func == null)
            return;

        func.BeginPCall();
        func.PushArgs(param);
        func.PCall();
        func.EndPCall();
    }

    /**以非GC方式调用Lua函数并取返回值*/
    [NoToLua]
    public static T NoGCLuaFuncCall<T>(LuaInterface.LuaFunction func, params object[] param)
    {
        if (func == null)
            return default(T);

        func.BeginPCall();
        func.PushArgs(param);
        func.PCall();
        // The return value is read after PCall and before EndPCall; the cast to T throws if the
        // Lua result has another type.
        T ret = (T)func.CheckVariant();
        func.EndPCall();

        return ret;
    }

    /**将目录level1/level/level3...创建到文件夹*/
    public static void CreateFolder(string path)
    {
        try
        {
            if(!Directory.Exists(path))
            {
                // CreateDirectory creates every missing level of the path; any exception is logged
                // instead of thrown.
                Directory.CreateDirectory(path);
            }
        }
        catch (Exception e)
        {
            Debuger.Err(e.Message, e.StackTrace);
        }
    }

    public static void DebugerTrigger(string trigger, LuaFunction func, object obj)
    {
        // Each time the trigger fires, the Lua function is called with obj as its only argument.
        Debuger.AddTrigger(trigger, () => {
            func.BeginPCall();
            func.Push(obj);
            func.PCall();
            func.EndPCall();
        });
    }
}
