/*
 * Exposes a GameManagerInCS instance to Lua through tolua, registering it as a Lua class derived
 * from BaseBehaviour. Each callback reads its arguments from the Lua stack, checks the argument
 * count and the receiver's type, and calls the C# method of the same name. Its return value is the
 * number of results pushed back to Lua. Any C# exception is caught and turned into a Lua error by
 * toluaL_exception, so no exception crosses back into the Lua runtime.
 */
using System;
using LuaInterface;

public class GameManagerInCSWrap
{
	public GameManagerInCSWrap()
	{
	}

	/// <summary>
	/// Every RegFunction must sit between BeginClass and EndClass. Each name here is the key a Lua
	/// script uses, so renaming one breaks existing Lua calls even if the C# method keeps its name.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Passing BaseBehaviour as the base type lets Lua look up members registered on that base
		// class through a GameManagerInCS object.
		L.BeginClass(typeof(GameManagerInCS), typeof(BaseBehaviour), null);
		L.RegFunction("Start", Start);
		L.RegFunction("Destroy", Destroy);
		L.RegFunction("Update", Update);
		L.RegFunction("FixedUpdate", FixedUpdate);
		L.RegFunction("Initialize", Initialize);
		L.RegFunction("Uninitialize", Uninitialize);
		L.RegFunction("IsInGameState", IsInGameState);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}

	/// <summary>
	/// Start, Destroy, Update, FixedUpdate, Initialize and Uninitialize share one shape. They need
	/// exactly one argument, the receiver, typically passed with Lua's colon syntax. They return 0
	/// because they push nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Start(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 1);
			GameManagerInCS gameManagerInCS = (GameManagerInCS)ToLua.CheckObject(L, 1, typeof(GameManagerInCS));
			gameManagerInCS.Start();
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Destroy(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 1);
			GameManagerInCS gameManagerInCS = (GameManagerInCS)ToLua.CheckObject(L, 1, typeof(GameManagerInCS));
			gameManagerInCS.Destroy();
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Update(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 1);
			GameManagerInCS gameManagerInCS = (GameManagerInCS)ToLua.CheckObject(L, 1, typeof(GameManagerInCS));
			gameManagerInCS.Update();
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FixedUpdate(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 1);
			GameManagerInCS gameManagerInCS = (GameManagerInCS)ToLua.CheckObject(L, 1, typeof(GameManagerInCS));
			gameManagerInCS.FixedUpdate();
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Initialize(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 1);
			GameManagerInCS gameManagerInCS = (GameManagerInCS)ToLua.CheckObject(L, 1, typeof(GameManagerInCS));
			gameManagerInCS.Initialize();
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Uninitialize(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 1);
			GameManagerInCS gameManagerInCS = (GameManagerInCS)ToLua.CheckObject(L, 1, typeof(GameManagerInCS));
			gameManagerInCS.Uninitialize();
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	/// <summary>
	/// Pushes the C# bool as a Lua boolean and returns 1 for that single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsInGameState(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 1);
			GameManagerInCS gameManagerInCS = (GameManagerInCS)ToLua.CheckObject(L, 1, typeof(GameManagerInCS));
			bool flag = gameManagerInCS.IsInGameState();
			LuaDLL.lua_pushboolean(L, flag);
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	/// <summary>
	/// Casting to UnityEngine.Object makes == use Unity's overloaded operator rather than plain
	/// reference comparison. An operand that is not a UnityEngine.Object makes the cast throw, and
	/// that becomes a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object @object = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object object2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool flag = @object == object2;
			LuaDLL.lua_pushboolean(L, flag);
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	/// <summary>
	/// Unlike the other callbacks, this has no try/catch and does not check the argument's type. A
	/// nil receiver yields nil instead of an error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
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
}
