/*
 * Makes ResManager callable from Lua. Register lists its methods for requesting Lua chunks,
 * loading and looking up assets, managing constant resources and the cache, and garbage
 * collection, plus a New constructor and a read-only Singleton property. Each method callback
 * expects the ResManager at stack slot 1 and checks the exact argument count. It then converts any
 * remaining slots to strings, booleans, numbers, a Type or a Lua function, calls the matching
 * ResManager method and pushes at most one result. Failures in the checks or in the call become
 * Lua errors through toluaL_exception, so a bad call stops the Lua caller instead of returning
 * nil.
 */
using System;



public class ResManagerWrap
{
	public ResManagerWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ResManager), typeof(object), null);
		L.RegFunction("RequestLua", new LuaInterface.LuaCSFunction(ResManagerWrap.RequestLua));
		L.RegFunction("IsLoaded", new LuaInterface.LuaCSFunction(ResManagerWrap.IsLoaded));
		L.RegFunction("HasCache", new LuaInterface.LuaCSFunction(ResManagerWrap.HasCache));
		L.RegFunction("AddConstRes", new LuaInterface.LuaCSFunction(ResManagerWrap.AddConstRes));
		L.RegFunction("RemoveConstRes", new LuaInterface.LuaCSFunction(ResManagerWrap.RemoveConstRes));
		L.RegFunction("LoadObjSync", new LuaInterface.LuaCSFunction(ResManagerWrap.LoadObjSync));
		L.RegFunction("GetLoadedObj", new LuaInterface.LuaCSFunction(ResManagerWrap.GetLoadedObj));
		L.RegFunction("ReturnObj", new LuaInterface.LuaCSFunction(ResManagerWrap.ReturnObj));
		L.RegFunction("RecycleObj", new LuaInterface.LuaCSFunction(ResManagerWrap.RecycleObj));
		L.RegFunction("ClearCache", new LuaInterface.LuaCSFunction(ResManagerWrap.ClearCache));
		L.RegFunction("GCObj", new LuaInterface.LuaCSFunction(ResManagerWrap.GCObj));
		L.RegFunction("GCByName", new LuaInterface.LuaCSFunction(ResManagerWrap.GCByName));
		L.RegFunction("GC", new LuaInterface.LuaCSFunction(ResManagerWrap.GC));
		L.RegFunction("DebugAllAssetRefNow", new LuaInterface.LuaCSFunction(ResManagerWrap.DebugAllAssetRefNow));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(ResManagerWrap._CreateResManager));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(ResManagerWrap.Lua_ToString));
		// Singleton has a getter but a null setter, so Lua can read the property but cannot assign
		// it.
		L.RegVar("Singleton", new LuaInterface.LuaCSFunction(ResManagerWrap.get_Singleton), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateResManager(IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop gives the number of arguments. Only a call with none, as in
			// ResManager.New(), builds an instance; any argument, even nil, takes the luaL_throw
			// branch.
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				ResManager o = new ResManager();
				LuaInterface.ToLua.PushObject(L, o);
				// Returning here skips the assignment to result, and one value, the new object, is
				// left on the stack.
				return 1;
			}
			result = LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ResManager.New");
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int RequestLua(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			ResManager resManager = (ResManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(ResManager));
			string path = LuaInterface.ToLua.CheckString(L, 2);
			LuaInterface.LuaFunction luaFunction = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			// Slot 3 must be a Lua function and slot 4 must be given as a Lua boolean, after the
			// path in slot 2.
			bool flag = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			resManager.RequestLua(path, luaFunction, flag);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IsLoaded(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ResManager resManager = (ResManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(ResManager));
			string path = LuaInterface.ToLua.CheckString(L, 2);
			// The boolean is pushed so that Lua receives true or false, and the callback reports
			// one return value.
			bool b = resManager.IsLoaded(path);
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int HasCache(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ResManager resManager = (ResManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(ResManager));
			string path = LuaInterface.ToLua.CheckString(L, 2);
			// This has the same shape as IsLoaded but asks HasCache about the path. The wrapper
			// keeps no state between calls.
			bool b = resManager.HasCache(path);
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int AddConstRes(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ResManager resManager = (ResManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(ResManager));
			string path = LuaInterface.ToLua.CheckString(L, 2);
			// AddConstRes and RemoveConstRes both take a single path after self. Nothing is
			// pushed, so the Lua caller receives no value.
			resManager.AddConstRes(path);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int RemoveConstRes(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ResManager resManager = (ResManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(ResManager));
			string path = LuaInterface.ToLua.CheckString(L, 2);
			resManager.RemoveConstRes(path);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LoadObjSync(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			ResManager resManager = (ResManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(ResManager));
			string path = LuaInterface.ToLua.CheckString(L, 2);
			string bundle = LuaInterface.ToLua.CheckString(L, 3);
			// Slot 4 must hold a System.Type object that was pushed to Lua. CheckObject rejects a
			// plain Lua string that names a type.
			Type systemTypeInstance = (Type)LuaInterface.ToLua.CheckObject(L, 4, typeof(Type));
			object obj = resManager.LoadObjSync(path, bundle, systemTypeInstance);
			// Push picks the Lua form from the runtime type of the loaded object, and a null
			// result reaches Lua as nil.
			LuaInterface.ToLua.Push(L, obj);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetLoadedObj(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			ResManager resManager = (ResManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(ResManager));
			string path = LuaInterface.ToLua.CheckString(L, 2);
			string bundle = LuaInterface.ToLua.CheckString(L, 3);
			Type systemTypeInstance = (Type)LuaInterface.ToLua.CheckObject(L, 4, typeof(Type));
			// Takes the same four arguments as LoadObjSync and pushes its result the same way, but
			// asks GetLoadedObj for an object that is already loaded.
			object obj = resManager.GetLoadedObj(path, bundle, systemTypeInstance);
			LuaInterface.ToLua.Push(L, obj);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ReturnObj(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ResManager resManager = (ResManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(ResManager));
			string path = LuaInterface.ToLua.CheckString(L, 2);
			resManager.ReturnObj(path);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int RecycleObj(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ResManager resManager = (ResManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(ResManager));
			// CheckUnityObject accepts any UnityEngine.Object, so game objects, components and
			// assets can all be passed to RecycleObj.
			UnityEngine.Object obj = LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Object));
			resManager.RecycleObj(obj);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ClearCache(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ResManager resManager = (ResManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(ResManager));
			// The cap arrives as a Lua number and is truncated toward zero, so ClearCache(7.8)
			// passes 7.
			int maxCache = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			resManager.ClearCache(maxCache);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GCObj(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ResManager resManager = (ResManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(ResManager));
			string path = LuaInterface.ToLua.CheckString(L, 2);
			resManager.GCObj(path);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GCByName(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			ResManager resManager = (ResManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(ResManager));
			string text = LuaInterface.ToLua.CheckString(L, 2);
			// Order matters: slot 3 feeds checkBundle and slot 4 feeds checkAsset, and both must
			// be Lua booleans.
			bool checkBundle = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			bool checkAsset = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			resManager.GCByName(text, checkBundle, checkAsset);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GC(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ResManager resManager = (ResManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(ResManager));
			// GC needs its boolean even though it is the only argument after self, so calling it
			// with no flag fails the count check.
			bool flag = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			resManager.GC(flag);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int DebugAllAssetRefNow(IntPtr L)
	{
		int result;
		try
		{
			// Only self is passed. The call returns nothing to Lua; whatever it produces comes
			// from ResManager.DebugAllAssetRefNow.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ResManager resManager = (ResManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(ResManager));
			resManager.DebugAllAssetRefNow();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		// There is no argument check or try block. An empty stack or a nil self pushes nil, and
		// the callback always reports one value.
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

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Singleton(IntPtr L)
	{
		// There is no try block and no argument check. The current value of ResManager.Singleton
		// is pushed as it is, which reaches Lua as nil when it is null.
		LuaInterface.ToLua.PushObject(L, ResManager.Singleton);
		return 1;
	}
}
