/*
 * Exposes ZUICheckBox to Lua through the ToLua binding layer. Register declares the class with
 * MonoBehaviour as its base and maps a click method, equality and string metamethods, and four
 * read/write properties onto static callbacks. Each callback reads its arguments from the Lua
 * stack at L, calls the matching member, pushes any result and returns the number of values
 * pushed. Exceptions are caught and passed to toluaL_exception, which turns them into Lua errors
 * instead of letting them escape the callback.
 */
using System;
using LuaInterface;

public class ZUICheckBoxWrap
{
	public static void Register(LuaState L)
	{
		// Every RegFunction and RegVar call must sit between BeginClass and EndClass so it
		// attaches to this class's table.
		L.BeginClass(typeof(ZUICheckBox), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("OnPointerClick", new LuaCSFunction(ZUICheckBoxWrap.OnPointerClick));
		// Both sides are cast to UnityEngine.Object, so Unity's overloaded == applies, under which
		// a destroyed object compares equal to null; a non-Unity operand makes the cast throw and
		// becomes a Lua error.
		L.RegFunction("__eq", new LuaCSFunction(ZUICheckBoxWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ZUICheckBoxWrap.Lua_ToString));
		L.RegVar("Target", new LuaCSFunction(ZUICheckBoxWrap.get_Target), new LuaCSFunction(ZUICheckBoxWrap.set_Target));
		L.RegVar("Group", new LuaCSFunction(ZUICheckBoxWrap.get_Group), new LuaCSFunction(ZUICheckBoxWrap.set_Group));
		L.RegVar("OnValueChanged", new LuaCSFunction(ZUICheckBoxWrap.get_OnValueChanged), new LuaCSFunction(ZUICheckBoxWrap.set_OnValueChanged));
		L.RegVar("isOn", new LuaCSFunction(ZUICheckBoxWrap.get_isOn), new LuaCSFunction(ZUICheckBoxWrap.set_isOn));
		L.EndClass();
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerClick(IntPtr L)
	{
		int result;
		try
		{
			// Exactly two arguments are expected: the checkbox as self and the pointer event data.
			ToLua.CheckArgsCount(L, 2);
			ZUICheckBox zUICheckBox = (ZUICheckBox)ToLua.CheckObject(L, 1, typeof(ZUICheckBox));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			zUICheckBox.OnPointerClick(eventData);
			// Zero tells Lua that no return values were pushed.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool b = x == y;
			// The comparison result is the single value returned to Lua, hence the result of 1.
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		int result;
		// This callback has no try block; a nil self pushes nil instead of raising an error.
		object obj = ToLua.ToObject(L, 1);
		if (obj != null)
		{
			LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaDLL.lua_pushnil(L);
		}
		result = 1;
		return result;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Target(IntPtr L)
	{
		int result;
		object obj = null;
		try
		{
			// ToObject does no type check, so a nil self yields null and the member access below
			// throws; the catch then sees obj as null and reports the nil-index message, while a
			// wrong type reports the cast exception's own message.
			obj = ToLua.ToObject(L, 1);
			ZUICheckBox zUICheckBox = (ZUICheckBox)obj;
			UnityEngine.UI.Graphic target = zUICheckBox.Target;
			ToLua.Push(L, target);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Target on a nil value" : e.Message);
		}
		return result;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Group(IntPtr L)
	{
		int result;
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUICheckBox zUICheckBox = (ZUICheckBox)obj;
			ZUICheckBoxGroup group = zUICheckBox.Group;
			ToLua.Push(L, group);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Group on a nil value" : e.Message);
		}
		return result;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnValueChanged(IntPtr L)
	{
		int result;
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUICheckBox zUICheckBox = (ZUICheckBox)obj;
			Action<bool> onValueChanged = zUICheckBox.OnValueChanged;
			ToLua.Push(L, onValueChanged);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnValueChanged on a nil value" : e.Message);
		}
		return result;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isOn(IntPtr L)
	{
		int result;
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUICheckBox zUICheckBox = (ZUICheckBox)obj;
			bool b = zUICheckBox.isOn;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index isOn on a nil value" : e.Message);
		}
		return result;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Target(IntPtr L)
	{
		int result;
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUICheckBox zUICheckBox = (ZUICheckBox)obj;
			// Unlike self, the new value is type-checked with CheckUnityObject, so a value of the
			// wrong type raises an error before the property is assigned.
			UnityEngine.UI.Graphic target = (UnityEngine.UI.Graphic)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Graphic));
			zUICheckBox.Target = target;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Target on a nil value" : e.Message);
		}
		return result;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Group(IntPtr L)
	{
		int result;
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUICheckBox zUICheckBox = (ZUICheckBox)obj;
			// The group value is type-checked as ZUICheckBoxGroup in the same way before
			// assignment.
			ZUICheckBoxGroup group = (ZUICheckBoxGroup)ToLua.CheckUnityObject(L, 2, typeof(ZUICheckBoxGroup));
			zUICheckBox.Group = group;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Group on a nil value" : e.Message);
		}
		return result;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnValueChanged(IntPtr L)
	{
		int result;
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUICheckBox zUICheckBox = (ZUICheckBox)obj;
			Action<bool> onValueChanged;
			// A plain Lua function is wrapped into an Action<bool> through DelegateFactory; any
			// other value must already be an Action<bool> object, which CheckObject enforces.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onValueChanged = (Action<bool>)ToLua.CheckObject(L, 2, typeof(Action<bool>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onValueChanged = (DelegateFactory.CreateDelegate(typeof(Action<bool>), func) as Action<bool>);
			}
			zUICheckBox.OnValueChanged = onValueChanged;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnValueChanged on a nil value" : e.Message);
		}
		return result;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isOn(IntPtr L)
	{
		int result;
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUICheckBox zUICheckBox = (ZUICheckBox)obj;
			// luaL_checkboolean takes the value from stack slot 2 and checks it before the state
			// is assigned to isOn.
			bool on = LuaDLL.luaL_checkboolean(L, 2);
			zUICheckBox.isOn = on;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index isOn on a nil value" : e.Message);
		}
		return result;
	}
}
