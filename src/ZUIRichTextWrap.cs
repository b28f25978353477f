/// <summary>
/// Exposes the ZUIRichText component to Lua through ToLua, so that scripts can call its methods and
/// read or write its fields. Register maps each Lua-visible name to a static callback. After that,
/// Lua method calls and field accesses arrive as those callbacks, each given the raw Lua state.
/// Each callback reads its arguments from the Lua stack, with the instance at slot 1, forwards them
/// to the component, pushes any result and returns how many values it pushed. Most callbacks catch
/// exceptions and turn them into Lua errors, and Lua functions passed for delegate parameters are
/// wrapped into C# delegates by DelegateFactory.
/// </summary>
public class ZUIRichTextWrap
{
    /// <summary>
    /// BeginClass and EndClass bracket the registrations, so each RegFunction and RegVar call
    /// between them attaches its name to the ZUIRichText class table.
    /// </summary>
    public static void Register(LuaInterface.LuaState L)
    {
        // Naming MonoBehaviour as the base type lets lookups that miss on ZUIRichText reach the
        // inherited component members.
        L.BeginClass(typeof(ZUIRichText), typeof(UnityEngine.MonoBehaviour), null);
        // Method names are registered exactly as Lua scripts must spell them, including GetOneHigt
        // and SetSetImageDelegate. Renaming a string here breaks every Lua caller, while the C#
        // side still compiles.
        L.RegFunction("removeAllElements", removeAllElements);
        L.RegFunction("insertElement", insertElement);
        L.RegFunction("reloadData", reloadData);
        L.RegFunction("GetOneHigt", GetOneHigt);
        L.RegFunction("SetSetImageDelegate", SetSetImageDelegate);
        L.RegFunction("SetGetSpriteDelegate", SetGetSpriteDelegate);
        L.RegFunction("GetShowRow", GetShowRow);
        L.RegFunction("SetClick", SetClick);
        L.RegFunction("OnPointerClick", OnPointerClick);
        L.RegFunction("parseRichElemString", parseRichElemString);
        L.RegFunction("parseRichDefaultString", parseRichDefaultString);
        L.RegFunction("StringToColor", StringToColor);
        L.RegFunction("Clear", Clear);
        // __eq and __tostring are Lua metamethods, so Lua's == operator and tostring() on a
        // ZUIRichText userdata land in op_Equality and Lua_ToString.
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", Lua_ToString);
        // Each RegVar pairs a getter callback with a setter callback for Lua field syntax. For
        // example, obj.verticalSpace = 4 calls set_verticalSpace, and reading obj.verticalSpace
        // calls get_verticalSpace.
        L.RegVar("alignType", get_alignType, set_alignType);
        L.RegVar("verticalSpace", get_verticalSpace, set_verticalSpace);
        L.RegVar("maxLineWidth", get_maxLineWidth, set_maxLineWidth);
        L.RegVar("font", get_font, set_font);
        L.RegVar("onClickHandler", get_onClickHandler, set_onClickHandler);
        L.RegVar("defaultLabSize", get_defaultLabSize, set_defaultLabSize);
        L.RegVar("defaultLabColor", get_defaultLabColor, set_defaultLabColor);
        L.RegVar("imgWide", get_imgWide, set_imgWide);
        L.RegVar("imgHigh", get_imgHigh, set_imgHigh);
        L.RegVar("content", get_content, set_content);
        L.RegVar("oneHigt", get_oneHigt, set_oneHigt);
        L.RegVar("mOutLineColor", get_mOutLineColor, set_mOutLineColor);
        // Passing null as the setter makes realLineHeight and realLineWidth read-only from Lua,
        // because an assignment from a script has no setter to reach.
        L.RegVar("realLineHeight", get_realLineHeight, null);
        L.RegVar("realLineWidth", get_realLineWidth, null);
        L.EndClass();
    }

    /// <summary>
    /// The attribute marks the method as a native callback of the LuaCSFunction shape, which
    /// ahead-of-time compiled platforms need so the Lua runtime can call back into managed code.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int removeAllElements(System.IntPtr L)
    {
        try
        {
            // Exactly one stack slot is expected: the instance itself, as placed by Lua's colon
            // syntax obj:removeAllElements(). Any extra argument is rejected before the component
            // is touched.
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            // CheckObject validates slot 1 against ZUIRichText instead of casting blindly, so a
            // value of the wrong type raises a Lua error rather than an InvalidCastException.
            ZUIRichText obj = (ZUIRichText)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIRichText));
            obj.removeAllElements();
            return 0;
        }
        catch (System.Exception e)
        {
            // Turning the exception into a Lua error keeps the managed exception from unwinding
            // through the native Lua frames.
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int insertElement(System.IntPtr L)
    {
        try
        {
            // lua_gettop returns the number of values on this call's stack, self included, so each
            // branch's count is one more than its C# overload's parameter count.
            int count = LuaInterface.LuaDLL.lua_gettop(L);
            // Both the count and CheckTypes must match, and CheckTypes tests the types starting at
            // slot 1. Because the types are vetted up front, the branch bodies read values with
            // the unchecked To* conversions.
            if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ZUIRichText), typeof(int)))
            {
                ZUIRichText obj = (ZUIRichText)LuaInterface.ToLua.ToObject(L, 1);
                // Casting the Lua number to int truncates toward zero, so 3.9 becomes 3 and -1.5
                // becomes -1.
                int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
                obj.insertElement(arg0);
                return 0;
            }
            else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ZUIRichText), typeof(string), typeof(string)))
            {
                ZUIRichText obj = (ZUIRichText)LuaInterface.ToLua.ToObject(L, 1);
                string arg0 = LuaInterface.ToLua.ToString(L, 2);
                string arg1 = LuaInterface.ToLua.ToString(L, 3);
                obj.insertElement(arg0, arg1);
                return 0;
            }
            else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ZUIRichText), typeof(string), typeof(float), typeof(string)))
            {
                ZUIRichText obj = (ZUIRichText)LuaInterface.ToLua.ToObject(L, 1);
                string arg0 = LuaInterface.ToLua.ToString(L, 2);
                float arg1 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 3);
                string arg2 = LuaInterface.ToLua.ToString(L, 4);
                obj.insertElement(arg0, arg1, arg2);
                return 0;
            }
            else if (count == 8 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ZUIRichText), typeof(string), typeof(UnityEngine.Color), typeof(int), typeof(bool), typeof(bool), typeof(UnityEngine.Color), typeof(string)))
            {
                ZUIRichText obj = (ZUIRichText)LuaInterface.ToLua.ToObject(L, 1);
                string arg0 = LuaInterface.ToLua.ToString(L, 2);
                UnityEngine.Color arg1 = LuaInterface.ToLua.ToColor(L, 3);
                int arg2 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 4);
                // lua_toboolean follows Lua truthiness, under which only nil and false give false.
                bool arg3 = LuaInterface.LuaDLL.lua_toboolean(L, 5);
                bool arg4 = LuaInterface.LuaDLL.lua_toboolean(L, 6);
                UnityEngine.Color arg5 = LuaInterface.ToLua.ToColor(L, 7);
                string arg6 = LuaInterface.ToLua.ToString(L, 8);
                obj.insertElement(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
                return 0;
            }
            else
            {
                // Any other count or type mix reaches this error, for example five values, or a
                // number where a string is expected. No overload is attempted.
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ZUIRichText.insertElement");
            }
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int reloadData(System.IntPtr L)
    {
        try
        {
            // Same single-slot contract as removeAllElements: only the instance, with no
            // arguments.
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            ZUIRichText obj = (ZUIRichText)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIRichText));
            obj.reloadData();
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetOneHigt(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            ZUIRichText obj = (ZUIRichText)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIRichText));
            int o = obj.GetOneHigt();
            // The int result is pushed as a Lua integer, and returning 1 tells Lua that one value
            // is waiting.
            LuaInterface.LuaDLL.lua_pushinteger(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetSetImageDelegate(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            ZUIRichText obj = (ZUIRichText)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIRichText));
            // arg0 starts as null and is assigned in both branches below before it is passed on.
            System.Action<ZUIImage, string, string> arg0 = null;
            // The Lua type of slot 2 decides which conversion path is taken.
            LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

            // A non-function value goes through CheckObject against the exact delegate type, so a
            // C# delegate already of that type is passed through as it is.
            if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
            {
                 arg0 = (System.Action<ZUIImage, string, string>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action<ZUIImage, string, string>));
            }
            else
            {
                // A Lua function is taken as a LuaFunction reference, and DelegateFactory builds a
                // matching C# delegate around it. The as cast yields null if the factory returns
                // some other type.
                LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
                arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<ZUIImage, string, string>), func) as System.Action<ZUIImage, string, string>;
            }

            // The delegate is only handed over here; this callback does not invoke it.
            obj.SetSetImageDelegate(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetGetSpriteDelegate(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            ZUIRichText obj = (ZUIRichText)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIRichText));
            System.Func<string, string, UnityEngine.Sprite> arg0 = null;
            LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

            if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
            {
                 arg0 = (System.Func<string, string, UnityEngine.Sprite>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Func<string, string, UnityEngine.Sprite>));
            }
            else
            {
                LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
                arg0 = DelegateFactory.CreateDelegate(typeof(System.Func<string, string, UnityEngine.Sprite>), func) as System.Func<string, string, UnityEngine.Sprite>;
            }

            obj.SetGetSpriteDelegate(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetShowRow(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            ZUIRichText obj = (ZUIRichText)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIRichText));
            // The int result is pushed as a Lua integer, giving one return value.
            int o = obj.GetShowRow();
            LuaInterface.LuaDLL.lua_pushinteger(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetClick(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            ZUIRichText obj = (ZUIRichText)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIRichText));
            UnityEngine.Events.UnityAction<string> arg0 = null;
            LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

            if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
            {
                 arg0 = (UnityEngine.Events.UnityAction<string>)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.Events.UnityAction<string>));
            }
            else
            {
                LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
                arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<string>), func) as UnityEngine.Events.UnityAction<string>;
            }

            obj.SetClick(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int OnPointerClick(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            ZUIRichText obj = (ZUIRichText)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIRichText));
            UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
            obj.OnPointerClick(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int parseRichElemString(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            ZUIRichText obj = (ZUIRichText)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIRichText));
            // CheckString validates slot 2 as a string before the callback slot is examined, so a
            // bad string fails first.
            string arg0 = LuaInterface.ToLua.CheckString(L, 2);
            UnityEngine.Events.UnityAction<string, System.Collections.Generic.Dictionary<string, string>> arg1 = null;
            // The callback sits at slot 3 here, one position later than in the single-delegate
            // setters.
            LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type(L, 3);

            if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)
            {
                 arg1 = (UnityEngine.Events.UnityAction<string, System.Collections.Generic.Dictionary<string, string>>)LuaInterface.ToLua.CheckObject(L, 3, typeof(UnityEngine.Events.UnityAction<string, System.Collections.Generic.Dictionary<string, string>>));
            }
            else
            {
                LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 3);
                // A Lua function in slot 3 is wrapped so the component can call it back with the
                // string and the dictionary.
                arg1 = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<string, System.Collections.Generic.Dictionary<string, string>>), func) as UnityEngine.Events.UnityAction<string, System.Collections.Generic.Dictionary<string, string>>;
            }

            obj.parseRichElemString(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int parseRichDefaultString(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            ZUIRichText obj = (ZUIRichText)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIRichText));
            string arg0 = LuaInterface.ToLua.CheckString(L, 2);
            obj.parseRichDefaultString(arg0);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int StringToColor(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            ZUIRichText obj = (ZUIRichText)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIRichText));
            string arg0 = LuaInterface.ToLua.CheckString(L, 2);
            UnityEngine.Color o = obj.StringToColor(arg0);
            LuaInterface.ToLua.Push(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int Clear(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            ZUIRichText obj = (ZUIRichText)LuaInterface.ToLua.CheckObject(L, 1, typeof(ZUIRichText));
            obj.Clear();
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int op_Equality(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            // ToObject is used here instead of CheckObject. A value that is not a
            // UnityEngine.Object fails the cast, and that failure is reported through the catch
            // below.
            UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
            UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
            bool o = arg0 == arg1;
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
    

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int Lua_ToString(System.IntPtr L)
    {
        object obj = LuaInterface.ToLua.ToObject(L, 1);

        if (obj != null)
        {
            LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
        }
        else
        {
            LuaInterface.LuaDLL.lua_pushnil(L);
        }

        return 1;
    }
    
    /// <summary>
    /// Getter pattern shared by every get_ callback below: read slot 1 with ToObject, cast it, read
    /// the field, push the value and return 1.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_alignType(System.IntPtr L)
    {
        // o is declared outside the try so that the catch can tell a nil receiver apart from other
        // failures.
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            // Casting null succeeds, so a nil receiver surfaces as a NullReferenceException when
            // the field is read.
            ZUIRichText obj = (ZUIRichText)o;
             RichAlignType ret = obj.alignType;
            LuaInterface.ToLua.Push(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            // When slot 1 held nothing, the message mimics Lua's own nil-index error and names the
            // field. Otherwise the exception's own message is kept.
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index alignType on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_verticalSpace(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ZUIRichText obj = (ZUIRichText)o;
             int ret = obj.verticalSpace;
            // verticalSpace is an int and is pushed with lua_pushinteger.
            LuaInterface.LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index verticalSpace on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_maxLineWidth(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ZUIRichText obj = (ZUIRichText)o;
             // maxLineWidth is read as an int and pushed as a Lua integer.
             int ret = obj.maxLineWidth;
            LuaInterface.LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index maxLineWidth on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_font(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ZUIRichText obj = (ZUIRichText)o;
             // The Font is a Unity object and is pushed through ToLua.Push.
             UnityEngine.Font ret = obj.font;
            LuaInterface.ToLua.Push(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index font on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_onClickHandler(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ZUIRichText obj = (ZUIRichText)o;
             // Reading returns whatever delegate the field currently holds, which may be one that
             // DelegateFactory built around a Lua function.
             UnityEngine.Events.UnityAction<string> ret = obj.onClickHandler;
            LuaInterface.ToLua.Push(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onClickHandler on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_defaultLabSize(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ZUIRichText obj = (ZUIRichText)o;
             int ret = obj.defaultLabSize;
            LuaInterface.LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index defaultLabSize on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_defaultLabColor(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ZUIRichText obj = (ZUIRichText)o;
             // The color is held as a string, not as a Color, so it is pushed with lua_pushstring.
             string ret = obj.defaultLabColor;
            LuaInterface.LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index defaultLabColor on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_imgWide(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ZUIRichText obj = (ZUIRichText)o;
             int ret = obj.imgWide;
            LuaInterface.LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index imgWide on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_imgHigh(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ZUIRichText obj = (ZUIRichText)o;
             int ret = obj.imgHigh;
            LuaInterface.LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index imgHigh on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_content(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ZUIRichText obj = (ZUIRichText)o;
             // content is a string and is returned to Lua as text.
             string ret = obj.content;
            LuaInterface.LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index content on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_oneHigt(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ZUIRichText obj = (ZUIRichText)o;
             // This is a direct field read, separate from the GetOneHigt method registered above.
             int ret = obj.oneHigt;
            LuaInterface.LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index oneHigt on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_mOutLineColor(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ZUIRichText obj = (ZUIRichText)o;
             string ret = obj.mOutLineColor;
            LuaInterface.LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mOutLineColor on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_realLineHeight(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ZUIRichText obj = (ZUIRichText)o;
             // realLineHeight has no set_ counterpart in Register, so Lua can only read it.
             int ret = obj.realLineHeight;
            LuaInterface.LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index realLineHeight on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_realLineWidth(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ZUIRichText obj = (ZUIRichText)o;
             // realLineWidth is likewise read-only from Lua and is pushed as an integer.
             int ret = obj.realLineWidth;
            LuaInterface.LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index realLineWidth on a nil value" : e.Message);
        }
    }

    /// <summary>
    /// Setter pattern shared by every set_ callback: slot 1 is the instance and slot 2 the new
    /// value, and returning 0 pushes nothing back.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_alignType(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ZUIRichText obj = (ZUIRichText)o;
            // CheckObject validates slot 2 as a RichAlignType before the assignment, so a wrong
            // value raises an error and leaves the field unchanged.
            RichAlignType arg0 = (RichAlignType)LuaInterface.ToLua.CheckObject(L, 2, typeof(RichAlignType));
            obj.alignType = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index alignType on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_verticalSpace(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ZUIRichText obj = (ZUIRichText)o;
            // luaL_checknumber rejects non-numbers with a Lua error. The int cast then truncates,
            // so assigning 2.7 stores 2.
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.verticalSpace = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index verticalSpace on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_maxLineWidth(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ZUIRichText obj = (ZUIRichText)o;
            // Same truncating conversion: a maxLineWidth of 300.5 is stored as 300.
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.maxLineWidth = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index maxLineWidth on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_font(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ZUIRichText obj = (ZUIRichText)o;
            // CheckUnityObject verifies that slot 2 is a Font before the field is replaced.
            UnityEngine.Font arg0 = (UnityEngine.Font)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Font));
            obj.font = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index font on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_onClickHandler(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ZUIRichText obj = (ZUIRichText)o;
            UnityEngine.Events.UnityAction<string> arg0 = null;
            // A Lua function assigned to this field is wrapped by DelegateFactory, the same path
            // SetClick uses, while a non-function value goes through CheckObject.
            LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

            if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
            {
                 arg0 = (UnityEngine.Events.UnityAction<string>)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.Events.UnityAction<string>));
            }
            else
            {
                LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
                arg0 = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<string>), func) as UnityEngine.Events.UnityAction<string>;
            }

            // Plain assignment replaces any earlier handler rather than adding to it.
            obj.onClickHandler = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onClickHandler on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_defaultLabSize(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ZUIRichText obj = (ZUIRichText)o;
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.defaultLabSize = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index defaultLabSize on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_defaultLabColor(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ZUIRichText obj = (ZUIRichText)o;
            // CheckString requires text in slot 2, and the string is stored without being turned
            // into a Color here.
            string arg0 = LuaInterface.ToLua.CheckString(L, 2);
            obj.defaultLabColor = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index defaultLabColor on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_imgWide(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ZUIRichText obj = (ZUIRichText)o;
            // The width is truncated to int, so 48.9 becomes 48.
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.imgWide = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index imgWide on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_imgHigh(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ZUIRichText obj = (ZUIRichText)o;
            // The height is truncated the same way, so 32.5 becomes 32.
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.imgHigh = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index imgHigh on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_content(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ZUIRichText obj = (ZUIRichText)o;
            // This setter only assigns the field and calls no method on the component.
            string arg0 = LuaInterface.ToLua.CheckString(L, 2);
            obj.content = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index content on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_oneHigt(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ZUIRichText obj = (ZUIRichText)o;
            // Same truncating int conversion as the other numeric setters: 12.9 becomes 12.
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.oneHigt = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index oneHigt on a nil value" : e.Message);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_mOutLineColor(System.IntPtr L)
    {
        object o = null;

        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            ZUIRichText obj = (ZUIRichText)o;
            // The outline color is stored as a string, like defaultLabColor, and a non-string
            // value raises a Lua error before the assignment.
            string arg0 = LuaInterface.ToLua.CheckString(L, 2);
            obj.mOutLineColor = arg0;
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mOutLineColor on a nil value" : e.Message);
        }
    }
}
