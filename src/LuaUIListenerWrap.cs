/*
 * Exposes the static LuaUIListener API to Lua scripts through the ToLua binding layer. Register
 * opens a Lua class for LuaUIListener, binds each Lua-visible name to one of the static adapter
 * functions below, and closes the class; it has to run against a LuaState before any script can
 * call these names. Each adapter takes the same path: it checks the exact argument count, reads
 * typed values off the Lua stack by 1-based position, forwards them to the matching LuaUIListener
 * static method, and returns how many results it pushed back. Most adapters attach a Lua callback
 * and an untyped user-data value to a GameObject, while a few hand a value back to Lua. Every
 * adapter except the __tostring handler catches managed exceptions and turns them into Lua errors.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Holds no state of its own, so the class is only a bridge: all real behaviour sits in
/// LuaUIListener, and each adapter here just converts Lua stack values to C# arguments.
/// </summary>
public class LuaUIListenerWrap
{
    /// <summary>
    /// The instance constructor does nothing; Lua code creates LuaUIListener objects through the
    /// "New" entry, not through this wrapper type.
    /// </summary>
    public LuaUIListenerWrap() {
        return;
    }

    /// <summary>
    /// Has to be called once per LuaState during binding setup, because a script can only see these
    /// names after this method has run. BeginClass and EndClass bracket the registrations, so every
    /// RegFunction call has to stay between them.
    /// </summary>
    public static void Register(LuaInterface.LuaState L) {
        // Registers LuaUIListener with object as its base type, so the Lua-side class inherits
        // only what the binding layer gives plain objects.
        L.BeginClass(typeof(LuaUIListener), typeof(object), null);
        // Scripts use the string literal as the name, not the C# method name, so changing a
        // literal changes the API that scripts call even when the adapter stays the same.
        L.RegFunction("SetListener", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetListener));
        L.RegFunction("SetClickGoCD", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetClickGoCD));
        L.RegFunction("InvokeEvent", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.InvokeEvent));
        L.RegFunction("AddClickListener", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.AddClickListener));
        L.RegFunction("RemoveClickListener", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.RemoveClickListener));
        L.RegFunction("SetWordsTyperFinishCallBack", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetWordsTyperFinishCallBack));
        L.RegFunction("SetBtnClickListener", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetBtnClickListener));
        L.RegFunction("SetLongTriggerListener", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetLongTriggerListener));
        L.RegFunction("SetLongPressListener", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetLongPressListener));
        L.RegFunction("SetTglChangeListener", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetTglChangeListener));
        L.RegFunction("SetInputTextChangeListener", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetInputTextChangeListener));
        L.RegFunction("SetScrollBarChangeListener", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetScrollBarChangeListener));
        L.RegFunction("SetScrollRectChangeListener", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetScrollRectChangeListener));
        L.RegFunction("SetTableChangeListener", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetTableChangeListener));
        L.RegFunction("SetCheckChangeListener", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetCheckChangeListener));
        L.RegFunction("SetDragBeginListener", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetDragBeginListener));
        L.RegFunction("SetDragEndListener", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetDragEndListener));
        L.RegFunction("SetDropListener", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetDropListener));
        L.RegFunction("SetDragEnterListener", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetDragEnterListener));
        L.RegFunction("SetDragOutListener", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetDragOutListener));
        L.RegFunction("SetFrameAniProxy", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetFrameAniProxy));
        L.RegFunction("SetRichTextNewImg", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetRichTextNewImg));
        L.RegFunction("SetImageTextProxy", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetImageTextProxy));
        L.RegFunction("DoWindowEffectShow", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.DoWindowEffectShow));
        L.RegFunction("DoWindowEffectHide", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.DoWindowEffectHide));
        L.RegFunction("SetListProxy", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetListProxy));
        L.RegFunction("SetRaisedListCenterChangeFunc", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetRaisedListCenterChangeFunc));
        // The Lua-visible names are registered exactly as spelled here and map to identically
        // named LuaUIListener methods, so scripts have to use these exact strings.
        L.RegFunction("SetDropDowdChangge", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetDropDowdChangge));
        L.RegFunction("SetDropDowdClick", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetDropDowdClick));
        L.RegFunction("SetRichTextClick", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetRichTextClick));
        L.RegFunction("SetRichTextProxy", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetRichTextProxy));
        L.RegFunction("SetTweenFinishCallBack", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetTweenFinishCallBack));
        L.RegFunction("SetUGUIBeginDragListener", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetUGUIBeginDragListener));
        L.RegFunction("SetUGUIEndDragListener", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.SetUGUIEndDragListener));
        L.RegFunction("ClearNullListeners", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.ClearNullListeners));
        // "New" acts as the Lua constructor and is routed to _CreateLuaUIListener, which accepts
        // only an empty argument list.
        L.RegFunction("New", new LuaInterface.LuaCSFunction(LuaUIListenerWrap._CreateLuaUIListener));
        // "__tostring" is the Lua metamethod name, so calling tostring on a LuaUIListener value in
        // Lua goes through Lua_ToString.
        L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaUIListenerWrap.Lua_ToString));
        L.EndClass();
        return;
    }

    /// <summary>
    /// The MonoPInvokeCallback attribute lets ahead-of-time compiled Unity builds hand these static
    /// methods to native Lua as callbacks. Every adapter in the class carries it for that reason.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int _CreateLuaUIListener(IntPtr L) {
        int result;
        try
        {
            // Accepts only a call with no arguments. LuaUIListener.New() creates an object, while
            // LuaUIListener.New(x) goes to the error branch.
            if (LuaDLL.lua_gettop(L) == 0)
            {
                LuaUIListener obj = new LuaUIListener();
                // Pushes the managed object to Lua as a userdata reference, and this single pushed
                // value is why the method reports 1 result.
                ToLua.PushObject(L, obj);
                result = 1;
            }
            else
            {
                // Raises a Lua error naming the constructor, so a wrong call fails visibly instead
                // of quietly returning nil.
                result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaUIListener.New");
            }
        }
        catch (Exception e)
        {
            // A managed exception thrown while the object is built or pushed is passed to
            // toluaL_exception, so it reaches Lua as an error and does not escape into the native
            // caller.
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetListener(IntPtr L) {
        int result;
        try
        {
            // Requires exactly four arguments, so a Lua call that leaves out the user-data slot
            // fails here before any listener is touched.
            ToLua.CheckArgsCount(L, 4);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            // The event type is read as a boxed ZUIEventType object from slot 2 and cast back to
            // the enum.
            ZUIEventType zUIEventType = (ZUIEventType)ToLua.CheckObject(L, 2, typeof(ZUIEventType));
            LuaFunction func = ToLua.CheckLuaFunction(L, 3);
            // User data is read with no type check, so any Lua value in slot 4 is accepted and
            // passed on as-is.
            object userData = ToLua.ToVarObject(L, 4);
            LuaUIListener.SetListener(item, zUIEventType, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetClickGoCD(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 2);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            // The Lua number is cast to int, which truncates toward zero: 1.9 becomes 1 and -0.5
            // becomes 0, so fractional cooldowns are lost before LuaUIListener sees them.
            int newClickGoCD = (int)LuaDLL.luaL_checknumber(L, 2);
            LuaUIListener.SetClickGoCD(item, newClickGoCD);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int InvokeEvent(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 2);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            ZUIEventType zUIEventType = (ZUIEventType)ToLua.CheckObject(L, 2, typeof(ZUIEventType));
            bool value = LuaUIListener.InvokeEvent(item, zUIEventType);
            // The boolean result is the one value pushed, so the method returns 1 and the Lua
            // caller receives true or false.
            LuaDLL.lua_pushboolean(L, value);
            result = 1;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int AddClickListener(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            object userData = ToLua.ToVarObject(L, 3);
            int value = LuaUIListener.AddClickListener(item, func, userData);
            // The int returned by LuaUIListener.AddClickListener is pushed as a Lua integer and is
            // the call's single result.
            LuaDLL.lua_pushinteger(L, value);
            result = 1;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int RemoveClickListener(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 1);
            // The id is truncated to int, so passing 7.0 from Lua works the same as 7, and a value
            // such as 7.6 is also treated as 7.
            int id = (int)LuaDLL.luaL_checknumber(L, 1);
            LuaUIListener.RemoveClickListener(id);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetWordsTyperFinishCallBack(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 4);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            // CheckString requires a string in slot 2, so a nil name raises an error here before
            // LuaUIListener is called.
            string subItemName = ToLua.CheckString(L, 2);
            LuaFunction func = ToLua.CheckLuaFunction(L, 3);
            object userData = ToLua.ToVarObject(L, 4);
            LuaUIListener.SetWordsTyperFinishCallBack(item, subItemName, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetBtnClickListener(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            object userData = ToLua.ToVarObject(L, 3);
            LuaUIListener.SetBtnClickListener(item, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetLongTriggerListener(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 4);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            // The time is read as a double and narrowed to float, so a value like 0.5 passes
            // through exactly, while very precise values lose their low digits.
            float time = (float)LuaDLL.luaL_checknumber(L, 3);
            object userData = ToLua.ToVarObject(L, 4);
            LuaUIListener.SetLongTriggerListener(item, func, time, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetLongPressListener(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            object userData = ToLua.ToVarObject(L, 3);
            LuaUIListener.SetLongPressListener(item, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetTglChangeListener(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            object userData = ToLua.ToVarObject(L, 3);
            LuaUIListener.SetTglChangeListener(item, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetInputTextChangeListener(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            object userData = ToLua.ToVarObject(L, 3);
            LuaUIListener.SetInputTextChangeListener(item, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetScrollBarChangeListener(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            object userData = ToLua.ToVarObject(L, 3);
            LuaUIListener.SetScrollBarChangeListener(item, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetScrollRectChangeListener(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            object userData = ToLua.ToVarObject(L, 3);
            LuaUIListener.SetScrollRectChangeListener(item, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetTableChangeListener(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            object userData = ToLua.ToVarObject(L, 3);
            LuaUIListener.SetTableChangeListener(item, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetCheckChangeListener(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            object userData = ToLua.ToVarObject(L, 3);
            LuaUIListener.SetCheckChangeListener(item, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetDragBeginListener(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            object userData = ToLua.ToVarObject(L, 3);
            LuaUIListener.SetDragBeginListener(item, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetDragEndListener(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            object userData = ToLua.ToVarObject(L, 3);
            LuaUIListener.SetDragEndListener(item, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetDropListener(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            object userData = ToLua.ToVarObject(L, 3);
            LuaUIListener.SetDropListener(item, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetDragEnterListener(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            object userData = ToLua.ToVarObject(L, 3);
            LuaUIListener.SetDragEnterListener(item, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetDragOutListener(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 2);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            LuaUIListener.SetDragOutListener(item, func);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetFrameAniProxy(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 6);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            // CheckStringArray requires slot 2 to convert to string[]; a value that cannot convert
            // raises an error and nothing is forwarded.
            string[] resList = ToLua.CheckStringArray(L, 2);
            string resKeyWord = ToLua.CheckString(L, 3);
            // fps is narrowed from double to float, with no range check here, so zero or negative
            // values reach LuaUIListener unchanged.
            float fps = (float)LuaDLL.luaL_checknumber(L, 4);
            LuaFunction func = ToLua.CheckLuaFunction(L, 5);
            object userData = ToLua.ToVarObject(L, 6);
            LuaUIListener.SetFrameAniProxy(item, resList, resKeyWord, fps, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetRichTextNewImg(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            object userData = ToLua.ToVarObject(L, 3);
            LuaUIListener.SetRichTextNewImg(item, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetImageTextProxy(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            object userData = ToLua.ToVarObject(L, 3);
            LuaUIListener.SetImageTextProxy(item, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int DoWindowEffectShow(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            object userData = ToLua.ToVarObject(L, 3);
            LuaUIListener.DoWindowEffectShow(item, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int DoWindowEffectHide(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            object userData = ToLua.ToVarObject(L, 3);
            LuaUIListener.DoWindowEffectHide(item, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetListProxy(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 5);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            // User data comes before the functions here, so a script that copies the usual
            // (object, func, data) order puts a function into this slot and fails on slot 3.
            object userData = ToLua.ToVarObject(L, 2);
            LuaFunction func = ToLua.CheckLuaFunction(L, 3);
            LuaFunction updateFunc = ToLua.CheckLuaFunction(L, 4);
            // All three functions are checked with CheckLuaFunction, so each one is required, and
            // passing nil in any of slots 3 to 5 raises an error.
            LuaFunction setListDataFunc = ToLua.CheckLuaFunction(L, 5);
            LuaUIListener.SetListProxy(item, userData, func, updateFunc, setListDataFunc);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetRaisedListCenterChangeFunc(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            object userData = ToLua.ToVarObject(L, 3);
            LuaUIListener.SetRaisedListCenterChangeFunc(item, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetDropDowdChangge(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            object userData = ToLua.ToVarObject(L, 3);
            LuaUIListener.SetDropDowdChangge(item, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetDropDowdClick(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            object userData = ToLua.ToVarObject(L, 3);
            LuaUIListener.SetDropDowdClick(item, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetRichTextClick(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            object userData = ToLua.ToVarObject(L, 3);
            LuaUIListener.SetRichTextClick(item, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetRichTextProxy(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            object userData = ToLua.ToVarObject(L, 3);
            LuaUIListener.SetRichTextProxy(item, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetTweenFinishCallBack(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            // CheckUnityObject checks slot 1 against ZUITween, so passing the GameObject that
            // holds the tween raises an error here.
            ZUITween item = (ZUITween)ToLua.CheckUnityObject(L, 1, typeof(ZUITween));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            object userData = ToLua.ToVarObject(L, 3);
            LuaUIListener.SetTweenFinishCallBack(item, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetUGUIBeginDragListener(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            object userData = ToLua.ToVarObject(L, 3);
            LuaUIListener.SetUGUIBeginDragListener(item, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetUGUIEndDragListener(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 3);
            GameObject item = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            LuaFunction func = ToLua.CheckLuaFunction(L, 2);
            object userData = ToLua.ToVarObject(L, 3);
            LuaUIListener.SetUGUIEndDragListener(item, func, userData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int ClearNullListeners(IntPtr L) {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 0);
            LuaUIListener.ClearNullListeners();
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int Lua_ToString(IntPtr L) {
        object obj = ToLua.ToObject(L, 1);
        // If slot 1 does not resolve to a managed object, nil is pushed in place of a string.
        if (obj != null)
        {
            LuaDLL.lua_pushstring(L, obj.ToString());
        }
        else
        {
            LuaDLL.lua_pushnil(L);
        }
        return 1;
    }
}
