/*
 * Exposes the ZUIImageRichText component to Lua through ToLua, so scripts can set its text,
 * styling and sprite lookup. Register must be called with the LuaState to install the class table,
 * with MonoBehaviour as the base. Register maps method names, the __eq and __tostring metamethods,
 * and property names to the static callbacks below. Each callback reads the instance from Lua
 * stack index 1 and any value from index 2, calls the C# member, pushes any result and returns how
 * many values it pushed. Callbacks with a try block turn C# exceptions into Lua errors instead of
 * letting them escape into native code.
 */
using System;
using LuaInterface;

public class ZUIImageRichTextWrap
{
	/// <summary>
	/// BeginClass and EndClass bracket every registration, so entries added after EndClass would
	/// not belong to this class table. A property registered with a null setter, like the Reg*
	/// entries, can be read from Lua but not assigned; entries with both callbacks are read/write.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ZUIImageRichText), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("SetDirty", SetDirty);
		L.RegFunction("SetImageMap", SetImageMap);
		L.RegFunction("SetSetImageDelegate", SetSetImageDelegate);
		L.RegFunction("SetGetSpriteDelegate", SetGetSpriteDelegate);
		// Binding __eq to op_Equality makes Lua's == on two instances use UnityEngine.Object
		// equality instead of raw userdata identity.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("Reg", get_Reg, null);
		L.RegVar("RegName", get_RegName, null);
		L.RegVar("RegAltas", get_RegAltas, null);
		L.RegVar("RegSprites", get_RegSprites, null);
		L.RegVar("RegWidth", get_RegWidth, null);
		L.RegVar("RegHeight", get_RegHeight, null);
		L.RegVar("RegFrameRate", get_RegFrameRate, null);
		L.RegVar("FontSize", get_FontSize, set_FontSize);
		L.RegVar("fontStyle", get_fontStyle, set_fontStyle);
		L.RegVar("LineSpace", get_LineSpace, set_LineSpace);
		L.RegVar("OffsetX", get_OffsetX, set_OffsetX);
		L.RegVar("OffsetY", get_OffsetY, set_OffsetY);
		L.RegVar("AutoFixSize", get_AutoFixSize, set_AutoFixSize);
		L.RegVar("Alignment", get_Alignment, set_Alignment);
		L.RegVar("color", get_color, set_color);
		L.RegVar("text", get_text, set_text);
		L.RegVar("Font", get_Font, set_Font);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as callable from native Lua code, which ahead-of-time
	/// platforms such as IL2CPP require for these callbacks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetDirty(IntPtr L)
	{
		try
		{
			// Exactly one argument, the instance itself, is accepted, as passed by colon syntax
			// obj:SetDirty(); any other count raises a Lua error.
			ToLua.CheckArgsCount(L, 1);
			ZUIImageRichText zUIImageRichText = (ZUIImageRichText)ToLua.CheckObject(L, 1, typeof(ZUIImageRichText));
			zUIImageRichText.SetDirty();
			// Returning 0 tells Lua that no values were pushed as results.
			return 0;
		}
		catch (Exception e)
		{
			// The exception becomes a Lua error, and the result of toluaL_exception is returned as
			// this callback's result.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetImageMap(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIImageRichText zUIImageRichText = (ZUIImageRichText)ToLua.CheckObject(L, 1, typeof(ZUIImageRichText));
			// Argument 2 must be a Dictionary<string, Sprite> object of exactly this type, as
			// checked by CheckObject; a mismatch throws and is reported through the catch below.
			System.Collections.Generic.Dictionary<string, UnityEngine.Sprite> _map = (System.Collections.Generic.Dictionary<string, UnityEngine.Sprite>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, UnityEngine.Sprite>));
			zUIImageRichText.SetImageMap(_map);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetSetImageDelegate(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIImageRichText zUIImageRichText = (ZUIImageRichText)ToLua.CheckObject(L, 1, typeof(ZUIImageRichText));
			Action<ZUIImage, string, string> action = null;
			// The type of argument 2 decides how the delegate is built.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			// A Lua function is wrapped by DelegateFactory into an Action that calls back into
			// Lua, e.g. obj:SetSetImageDelegate(function(img, a, b) end); anything else must
			// already be an Action<ZUIImage, string, string> object.
			action = ((luaTypes != LuaTypes.LUA_TFUNCTION) ? ((Action<ZUIImage, string, string>)ToLua.CheckObject(L, 2, typeof(Action<ZUIImage, string, string>))) : (((object)DelegateFactory.CreateDelegate(typeof(Action<ZUIImage, string, string>), ToLua.ToLuaFunction(L, 2))) as Action<ZUIImage, string, string>));
			zUIImageRichText.SetSetImageDelegate(action);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetGetSpriteDelegate(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIImageRichText zUIImageRichText = (ZUIImageRichText)ToLua.CheckObject(L, 1, typeof(ZUIImageRichText));
			Func<string, string, UnityEngine.Sprite> func = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			// Same choice as in SetSetImageDelegate: a Lua function is wrapped into a Func whose
			// Sprite result comes from the wrapper, and any other value must already be a
			// Func<string, string, Sprite> object.
			func = ((luaTypes != LuaTypes.LUA_TFUNCTION) ? ((Func<string, string, UnityEngine.Sprite>)ToLua.CheckObject(L, 2, typeof(Func<string, string, UnityEngine.Sprite>))) : (((object)DelegateFactory.CreateDelegate(typeof(Func<string, string, UnityEngine.Sprite>), ToLua.ToLuaFunction(L, 2))) as Func<string, string, UnityEngine.Sprite>));
			zUIImageRichText.SetGetSpriteDelegate(func);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so the cast throws for a non-Unity object and the catch
			// reports it. UnityEngine.Object's == treats a destroyed object as equal to null, so
			// comparing a destroyed instance with nil yields true.
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Uses the UnityEngine.Object == overload, because both locals are declared as
			// UnityEngine.Object.
			bool b = lhs == rhs;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		// There is no try block here; a nil first argument pushes nil instead of raising an error.
		object obj = ToLua.ToObject(L, 1);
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

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Reg(IntPtr L)
	{
		// The pattern matches a self-closing tag that starts with "<image" and ends with "/>" with
		// no '>' between them. For example, <image width="20"/> matches, while <image> does not.
		LuaDLL.lua_pushstring(L, "<image [^>]*/>");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RegName(IntPtr L)
	{
		// This getter and the Reg* getters after it never read the stack; each pushes a fixed
		// attribute name and returns one value.
		LuaDLL.lua_pushstring(L, "image");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RegAltas(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "altas");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RegSprites(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "sprites");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RegWidth(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "width");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RegHeight(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "height");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RegFrameRate(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "frameRate");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FontSize(IntPtr L)
	{
		// obj is declared outside the try block so the catch can tell a nil instance apart from
		// other failures.
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// When index 1 is nil, obj is null and the cast still succeeds. Reading FontSize then
			// throws NullReferenceException, which the catch reports as "attempt to index FontSize
			// on a nil value"; other failures keep their own message.
			ZUIImageRichText zUIImageRichText = (ZUIImageRichText)obj;
			int fontSize = zUIImageRichText.FontSize;
			// The int is pushed as a Lua integer.
			LuaDLL.lua_pushinteger(L, fontSize);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index FontSize on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fontStyle(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIImageRichText zUIImageRichText = (ZUIImageRichText)obj;
			UnityEngine.FontStyle fontStyle = zUIImageRichText.fontStyle;
			// ToLua.Push turns the FontStyle enum into its Lua form.
			ToLua.Push(L, fontStyle);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index fontStyle on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LineSpace(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIImageRichText zUIImageRichText = (ZUIImageRichText)obj;
			float lineSpace = zUIImageRichText.LineSpace;
			// The float is widened to a double when pushed as a Lua number.
			LuaDLL.lua_pushnumber(L, lineSpace);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index LineSpace on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OffsetX(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIImageRichText zUIImageRichText = (ZUIImageRichText)obj;
			float offsetX = zUIImageRichText.OffsetX;
			LuaDLL.lua_pushnumber(L, offsetX);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OffsetX on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OffsetY(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIImageRichText zUIImageRichText = (ZUIImageRichText)obj;
			float offsetY = zUIImageRichText.OffsetY;
			LuaDLL.lua_pushnumber(L, offsetY);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OffsetY on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AutoFixSize(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIImageRichText zUIImageRichText = (ZUIImageRichText)obj;
			bool autoFixSize = zUIImageRichText.AutoFixSize;
			LuaDLL.lua_pushboolean(L, autoFixSize);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index AutoFixSize on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Alignment(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIImageRichText zUIImageRichText = (ZUIImageRichText)obj;
			ZUIImageRichText.RichTextAlignment alignment = zUIImageRichText.Alignment;
			// The nested RichTextAlignment enum is pushed through ToLua.Push, in the same way as
			// fontStyle.
			ToLua.Push(L, alignment);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Alignment on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_color(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIImageRichText zUIImageRichText = (ZUIImageRichText)obj;
			UnityEngine.Color color = zUIImageRichText.color;
			// Color is a struct, so the value pushed is the one read at this moment.
			ToLua.Push(L, color);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index color on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_text(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIImageRichText zUIImageRichText = (ZUIImageRichText)obj;
			string text = zUIImageRichText.text;
			LuaDLL.lua_pushstring(L, text);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index text on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Font(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIImageRichText zUIImageRichText = (ZUIImageRichText)obj;
			UnityEngine.Font font = zUIImageRichText.Font;
			ToLua.Push(L, font);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Font on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_FontSize(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIImageRichText zUIImageRichText = (ZUIImageRichText)obj;
			// luaL_checknumber raises a Lua error for a non-number. The cast to int truncates
			// toward zero, so 14.7 becomes 14 and -2.5 becomes -2.
			int fontSize = (int)LuaDLL.luaL_checknumber(L, 2);
			zUIImageRichText.FontSize = fontSize;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index FontSize on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fontStyle(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIImageRichText zUIImageRichText = (ZUIImageRichText)obj;
			// The value must be a FontStyle enum object of exactly this type; a plain Lua number
			// fails CheckObject and is reported through the catch.
			UnityEngine.FontStyle fontStyle = (UnityEngine.FontStyle)ToLua.CheckObject(L, 2, typeof(UnityEngine.FontStyle));
			zUIImageRichText.fontStyle = fontStyle;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index fontStyle on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_LineSpace(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIImageRichText zUIImageRichText = (ZUIImageRichText)obj;
			// The Lua number, a double, is narrowed to float, so precision beyond float is lost.
			float lineSpace = (float)LuaDLL.luaL_checknumber(L, 2);
			zUIImageRichText.LineSpace = lineSpace;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index LineSpace on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OffsetX(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIImageRichText zUIImageRichText = (ZUIImageRichText)obj;
			// As with LineSpace, the double is narrowed to float before it is assigned.
			float offsetX = (float)LuaDLL.luaL_checknumber(L, 2);
			zUIImageRichText.OffsetX = offsetX;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OffsetX on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OffsetY(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIImageRichText zUIImageRichText = (ZUIImageRichText)obj;
			float offsetY = (float)LuaDLL.luaL_checknumber(L, 2);
			zUIImageRichText.OffsetY = offsetY;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OffsetY on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_AutoFixSize(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIImageRichText zUIImageRichText = (ZUIImageRichText)obj;
			// luaL_checkboolean requires an actual boolean at index 2, so nil or 0 are not taken
			// as false.
			bool autoFixSize = LuaDLL.luaL_checkboolean(L, 2);
			zUIImageRichText.AutoFixSize = autoFixSize;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index AutoFixSize on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Alignment(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIImageRichText zUIImageRichText = (ZUIImageRichText)obj;
			// Alignment accepts only a RichTextAlignment enum object, checked in the same way as
			// fontStyle.
			ZUIImageRichText.RichTextAlignment alignment = (ZUIImageRichText.RichTextAlignment)ToLua.CheckObject(L, 2, typeof(ZUIImageRichText.RichTextAlignment));
			zUIImageRichText.Alignment = alignment;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Alignment on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_color(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIImageRichText zUIImageRichText = (ZUIImageRichText)obj;
			// ToColor reads the Lua Color value at index 2 and converts it into a
			// UnityEngine.Color.
			UnityEngine.Color color = ToLua.ToColor(L, 2);
			zUIImageRichText.color = color;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index color on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_text(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIImageRichText zUIImageRichText = (ZUIImageRichText)obj;
			// CheckString requires argument 2 to be a string and raises an error otherwise.
			string text = ToLua.CheckString(L, 2);
			zUIImageRichText.text = text;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index text on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Font(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIImageRichText zUIImageRichText = (ZUIImageRichText)obj;
			// CheckUnityObject requires a Unity Font at index 2 and throws if the object has
			// another type; the double cast goes through object to reach the Font type.
			UnityEngine.Font font = (UnityEngine.Font)(object)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Font));
			zUIImageRichText.Font = font;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Font on a nil value" : e.Message);
		}
	}
}
