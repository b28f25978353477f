/*
 * Exposes CAITaskParam to Lua through tolua. Register declares it as a Lua class based on
 * Tower.CNewAIParam and binds a constructor, a string conversion and eight read/write fields, each
 * routed to a static callback here. Every callback takes the Lua state pointer, reads the target
 * object from stack slot 1 and returns how many values it left on the Lua stack. Getters push one
 * value, while setters read the new value from slot 2 and push nothing. Register must run on a
 * LuaState before Lua code can call CAITaskParam.New or touch these fields, and managed exceptions
 * are turned into Lua errors.
 */
using System;
using LuaInterface;

public class CAITaskParamWrap
{
	/// <summary>
	/// Every binding sits between BeginClass and EndClass. The names given to RegFunction and
	/// RegVar are the ones Lua scripts see, so renaming one here changes the Lua-facing API while
	/// the C# callback stays the same.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Tower.CNewAIParam is passed as the base type, so in Lua the class mirrors the C#
		// hierarchy.
		L.BeginClass(typeof(CAITaskParam), typeof(Tower.CNewAIParam), null);
		L.RegFunction("New", new LuaCSFunction(CAITaskParamWrap._CreateCAITaskParam));
		L.RegFunction("__tostring", new LuaCSFunction(CAITaskParamWrap.Lua_ToString));
		// Each RegVar pairs a getter with a setter. Six of the fields below are int and two
		// (targetParam, needParam) are string, and all of them follow the same getter/setter
		// shape.
		L.RegVar("taskType", new LuaCSFunction(CAITaskParamWrap.get_taskType), new LuaCSFunction(CAITaskParamWrap.set_taskType));
		L.RegVar("taskId", new LuaCSFunction(CAITaskParamWrap.get_taskId), new LuaCSFunction(CAITaskParamWrap.set_taskId));
		L.RegVar("taskScriptType", new LuaCSFunction(CAITaskParamWrap.get_taskScriptType), new LuaCSFunction(CAITaskParamWrap.set_taskScriptType));
		L.RegVar("deliverType", new LuaCSFunction(CAITaskParamWrap.get_deliverType), new LuaCSFunction(CAITaskParamWrap.set_deliverType));
		L.RegVar("deliverNpcId", new LuaCSFunction(CAITaskParamWrap.get_deliverNpcId), new LuaCSFunction(CAITaskParamWrap.set_deliverNpcId));
		L.RegVar("doTaskNpcId", new LuaCSFunction(CAITaskParamWrap.get_doTaskNpcId), new LuaCSFunction(CAITaskParamWrap.set_doTaskNpcId));
		L.RegVar("targetParam", new LuaCSFunction(CAITaskParamWrap.get_targetParam), new LuaCSFunction(CAITaskParamWrap.set_targetParam));
		L.RegVar("needParam", new LuaCSFunction(CAITaskParamWrap.get_needParam), new LuaCSFunction(CAITaskParamWrap.set_needParam));
		L.EndClass();
	}

	/// <summary>
	/// This is the Lua constructor. Only a call with no arguments builds a CAITaskParam, pushes it
	/// and returns 1. Any argument count above zero, such as CAITaskParam.New(5), is rejected with
	/// a Lua error that names CAITaskParam.New.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateCAITaskParam(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				CAITaskParam o = new CAITaskParam();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: CAITaskParam.New");
			}
		}
		catch (Exception e)
		{
			// An exception from the constructor or the push is converted to a Lua error with no
			// extra message.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// This is the __tostring handler. It uses the object's own ToString, yields nil rather than an
	/// error when slot 1 holds no object, and returns 1 in both cases.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		object obj = ToLua.ToObject(L, 1);
		int result;
		if (obj != null)
		{
			LuaDLL.lua_pushstring(L, obj.ToString());
			result = 1;
		}
		else
		{
			LuaDLL.lua_pushnil(L);
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Every get_ method follows this pattern: fetch slot 1, cast it to CAITaskParam, read the
	/// field, push it and return 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_taskType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// If slot 1 is nil, the cast yields null and the field read throws, which the catch
			// reports as indexing a nil value. If slot 1 holds another type, the cast throws
			// InvalidCastException and that exception's own message is reported.
			CAITaskParam cAITaskParam = (CAITaskParam)obj;
			int taskType = cAITaskParam.taskType;
			LuaDLL.lua_pushinteger(L, taskType);
			result = 1;
		}
		catch (Exception e)
		{
			// obj is declared outside the try so that the catch can tell a nil receiver apart from
			// other failures.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index taskType on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_taskId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CAITaskParam cAITaskParam = (CAITaskParam)obj;
			int taskId = cAITaskParam.taskId;
			LuaDLL.lua_pushinteger(L, taskId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index taskId on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_taskScriptType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CAITaskParam cAITaskParam = (CAITaskParam)obj;
			int taskScriptType = cAITaskParam.taskScriptType;
			LuaDLL.lua_pushinteger(L, taskScriptType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index taskScriptType on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same shape as get_taskType; only the field read and the error text differ.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_deliverType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CAITaskParam cAITaskParam = (CAITaskParam)obj;
			int deliverType = cAITaskParam.deliverType;
			LuaDLL.lua_pushinteger(L, deliverType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index deliverType on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_deliverNpcId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CAITaskParam cAITaskParam = (CAITaskParam)obj;
			int deliverNpcId = cAITaskParam.deliverNpcId;
			LuaDLL.lua_pushinteger(L, deliverNpcId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index deliverNpcId on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_doTaskNpcId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CAITaskParam cAITaskParam = (CAITaskParam)obj;
			int doTaskNpcId = cAITaskParam.doTaskNpcId;
			LuaDLL.lua_pushinteger(L, doTaskNpcId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index doTaskNpcId on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// String fields are pushed with lua_pushstring instead of lua_pushinteger; the rest of the
	/// pattern matches the int getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_targetParam(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CAITaskParam cAITaskParam = (CAITaskParam)obj;
			string targetParam = cAITaskParam.targetParam;
			LuaDLL.lua_pushstring(L, targetParam);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index targetParam on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_needParam(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CAITaskParam cAITaskParam = (CAITaskParam)obj;
			string needParam = cAITaskParam.needParam;
			LuaDLL.lua_pushstring(L, needParam);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index needParam on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Every set_ method follows this pattern: slot 1 is the object and slot 2 is the new value. It
	/// returns 0 because nothing is pushed back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_taskType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CAITaskParam cAITaskParam = (CAITaskParam)obj;
			// luaL_checknumber yields a double, and the cast truncates toward zero, so Lua 3.9
			// stores 3 and -2.5 stores -2.
			int taskType = (int)LuaDLL.luaL_checknumber(L, 2);
			cAITaskParam.taskType = taskType;
			// A nil receiver only fails at the assignment above, after slot 2 has already been
			// read, and it is reported through the same nil-index message as in the getters.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index taskType on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_taskId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CAITaskParam cAITaskParam = (CAITaskParam)obj;
			int taskId = (int)LuaDLL.luaL_checknumber(L, 2);
			cAITaskParam.taskId = taskId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index taskId on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_taskScriptType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CAITaskParam cAITaskParam = (CAITaskParam)obj;
			int taskScriptType = (int)LuaDLL.luaL_checknumber(L, 2);
			cAITaskParam.taskScriptType = taskScriptType;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index taskScriptType on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same shape as set_taskType, writing deliverType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_deliverType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CAITaskParam cAITaskParam = (CAITaskParam)obj;
			int deliverType = (int)LuaDLL.luaL_checknumber(L, 2);
			cAITaskParam.deliverType = deliverType;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index deliverType on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_deliverNpcId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CAITaskParam cAITaskParam = (CAITaskParam)obj;
			int deliverNpcId = (int)LuaDLL.luaL_checknumber(L, 2);
			cAITaskParam.deliverNpcId = deliverNpcId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index deliverNpcId on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_doTaskNpcId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CAITaskParam cAITaskParam = (CAITaskParam)obj;
			int doTaskNpcId = (int)LuaDLL.luaL_checknumber(L, 2);
			cAITaskParam.doTaskNpcId = doTaskNpcId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index doTaskNpcId on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// String setters read slot 2 with ToLua.CheckString instead of a number check; the receiver
	/// handling is the same as for the int setters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_targetParam(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CAITaskParam cAITaskParam = (CAITaskParam)obj;
			string targetParam = ToLua.CheckString(L, 2);
			cAITaskParam.targetParam = targetParam;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index targetParam on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Mirrors set_targetParam, but writes needParam.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_needParam(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CAITaskParam cAITaskParam = (CAITaskParam)obj;
			string needParam = ToLua.CheckString(L, 2);
			cAITaskParam.needParam = needParam;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index needParam on a nil value" : e.Message);
		}
		return result;
	}
}
