// Stands in for tolua's LuaDLL and its small types (LuaCSFunction, LuaTypes, LuaIndexes, LuaGCOptions, LuaException, LuaMisc, attributes) over KeraLua (Lua 5.4).
using System;
using System.Text;
using KLua = KeraLua.Lua;

namespace LuaInterface
{
	public delegate int LuaCSFunction(IntPtr L);

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type t) { }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class NoToLuaAttribute : Attribute { }

	public enum LuaTypes
	{
		LUA_TNONE = -1,
		LUA_TNIL = 0,
		LUA_TBOOLEAN = 1,
		LUA_TLIGHTUSERDATA = 2,
		LUA_TNUMBER = 3,
		LUA_TSTRING = 4,
		LUA_TTABLE = 5,
		LUA_TFUNCTION = 6,
		LUA_TUSERDATA = 7,
		LUA_TTHREAD = 8,
	}

	public static class LuaIndexes
	{
		public const int LUA_REGISTRYINDEX = -1001000;
	}

	public enum LuaGCOptions
	{
		LUA_GCSTOP = 0,
		LUA_GCRESTART = 1,
		LUA_GCCOLLECT = 2,
		LUA_GCCOUNT = 3,
		LUA_GCCOUNTB = 4,
		LUA_GCSTEP = 5,
		LUA_GCSETPAUSE = 6,
		LUA_GCSETSTEPMUL = 7,
	}

	public class LuaException : Exception
	{
		public LuaException(string msg) : base(msg) { }
	}

	public static class LuaMisc
	{
		// Readable C# name: "System.Action<bool>", "Tower.CGameSetting.Setting", "string[]".
		public static string GetTypeName(Type t)
		{
			if (t.IsArray) return GetTypeName(t.GetElementType()) + "[]";
			if (t == typeof(bool)) return "bool";
			if (t == typeof(int)) return "int";
			if (t == typeof(float)) return "float";
			if (t == typeof(double)) return "double";
			if (t == typeof(string)) return "string";
			if (t == typeof(object)) return "object";
			string name = t.Name;
			int tick = name.IndexOf('`');
			if (tick >= 0) name = name.Substring(0, tick);
			string prefix = t.IsNested ? GetTypeName(t.DeclaringType) + "." : (string.IsNullOrEmpty(t.Namespace) ? "" : t.Namespace + ".");
			if (!t.IsGenericType) return prefix + name;
			Type[] args = t.GetGenericArguments();
			var sb = new StringBuilder(prefix).Append(name).Append('<');
			for (int i = 0; i < args.Length; i++)
			{
				if (i > 0) sb.Append(", ");
				sb.Append(GetTypeName(args[i]));
			}
			return sb.Append('>').ToString();
		}
	}

	// Errors raised from a C# callback never longjmp through managed frames. toluaL_exception and
	// luaL_throw only record the message; luaL_check* throw a LuaException. Every registered C#
	// function runs inside LuaState's trampoline, which turns the recorded message (or any escaped
	// exception) into an ordinary return of (error sentinel, message); the Lua closure that wraps
	// the C function sees the sentinel and calls error(message, 0) on the Lua side.
	public static class LuaDLL
	{
		[ThreadStatic] internal static string pendingError;

		public static int toluaL_exception(IntPtr L, Exception e, string msg = null)
		{
			pendingError = msg ?? e.Message;
			return 0;
		}

		public static int luaL_throw(IntPtr L, string message)
		{
			pendingError = message;
			return 0;
		}

		public static double luaL_checknumber(IntPtr L, int stackPos)
		{
			KLua l = KLua.FromIntPtr(L);
			if (!l.IsNumber(stackPos)) throw ArgError(l, stackPos, "number");
			return l.ToNumber(stackPos);
		}

		public static bool luaL_checkboolean(IntPtr L, int stackPos)
		{
			KLua l = KLua.FromIntPtr(L);
			if (!l.IsBoolean(stackPos)) throw ArgError(l, stackPos, "boolean");
			return l.ToBoolean(stackPos);
		}

		internal static LuaException ArgError(KLua l, int stackPos, string expected)
		{
			return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", stackPos, expected, l.TypeName(stackPos)));
		}

		public static int lua_gettop(IntPtr L) => KLua.FromIntPtr(L).GetTop();
		public static LuaTypes lua_type(IntPtr L, int index) => (LuaTypes)(int)KLua.FromIntPtr(L).Type(index);
		public static double lua_tonumber(IntPtr L, int index) => KLua.FromIntPtr(L).ToNumber(index);
		public static bool lua_toboolean(IntPtr L, int index) => KLua.FromIntPtr(L).ToBoolean(index);
		public static void lua_pushnil(IntPtr L) => KLua.FromIntPtr(L).PushNil();
		public static void lua_pushnumber(IntPtr L, double number) => KLua.FromIntPtr(L).PushNumber(number);
		public static void lua_pushinteger(IntPtr L, long n) => KLua.FromIntPtr(L).PushInteger(n);
		public static void lua_pushboolean(IntPtr L, bool value) => KLua.FromIntPtr(L).PushBoolean(value);

		public static void lua_pushstring(IntPtr L, string str)
		{
			KLua l = KLua.FromIntPtr(L);
			if (str == null) l.PushNil();
			else l.PushString(str);
		}

		// The native libraries tolua links in are not here: each opener yields an empty module
		// table and records it in package.loaded under its usual name; pb's gets its work (Pb.cs).
		public static int luaopen_pb(IntPtr L) => Pb.Open(L);
		public static int luaopen_struct(IntPtr L) => EmptyModule(L, "struct");
		public static int luaopen_lpeg(IntPtr L) => EmptyModule(L, "lpeg");
		public static int luaopen_cjson(IntPtr L) => EmptyModule(L, "cjson");
		public static int luaopen_cjson_safe(IntPtr L) => EmptyModule(L, "cjson.safe");

		internal static int EmptyModule(IntPtr L, string name)
		{
			KLua l = KLua.FromIntPtr(L);
			l.GetSubTable((int)KeraLua.LuaRegistry.Index, "_LOADED");
			l.NewTable();
			l.PushCopy(-1);
			l.SetField(-3, name);
			l.Remove(-2);
			return 1;
		}
	}
}
