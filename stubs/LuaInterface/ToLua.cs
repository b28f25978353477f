// Stands in for tolua's ToLua (value conversion between Lua and C#) and TypeChecker, over KeraLua (Lua 5.4).
using System;
using System.Collections;
using KeraLua;
using UnityEngine;
using KLua = KeraLua.Lua;

namespace LuaInterface
{
	// Values: Lua numbers come to C# as double (integers too); strings are UTF-8; C# objects are
	// userdata (one per live object, enums one per value) with their class's metatable; Vector2/3,
	// Quaternion and Color are plain tables {x=,y=,z=(,w=)} / {r=,g=,b=,a=}; byte[] is a Lua string;
	// other arrays and dictionaries are pushed as Lua tables; a destroyed UnityEngine.Object is nil.
	public static class ToLua
	{
		public static void Push(IntPtr L, object o) => PushVariant(KLua.FromIntPtr(L), o);
		public static void PushObject(IntPtr L, object o) => PushVariant(KLua.FromIntPtr(L), o);

		internal static void PushVariant(KLua l, object o)
		{
			switch (o)
			{
				case null: l.PushNil(); return;
				case string s: l.PushString(s); return;
				case bool b: l.PushBoolean(b); return;
				case double d: l.PushNumber(d); return;
				case float f: l.PushNumber(f); return;
				case int i: l.PushInteger(i); return;
				case long n: l.PushInteger(n); return;
				case uint u: l.PushInteger(u); return;
				case short sh: l.PushInteger(sh); return;
				case ushort us: l.PushInteger(us); return;
				case byte by: l.PushInteger(by); return;
				case sbyte sb: l.PushInteger(sb); return;
				case char c: l.PushInteger(c); return;
				// A ulong becomes a Lua float here, so values above 2^53 lose precision. tolua
				// pushes it as its own uint64 value instead.
				case ulong ul: l.PushNumber(ul); return;
				// These become plain tables with no metatable, so Lua-side methods and operators
				// of tolua's Vector3, Quaternion and Color classes are absent. tolua gives such
				// tables its Lua class metatable.
				case Vector3 v: PushFields(l, "x", v.x, "y", v.y, "z", v.z); return;
				case Vector2 v2: PushFields(l, "x", v2.x, "y", v2.y); return;
				case Quaternion q: PushFields(l, "x", q.x, "y", q.y, "z", q.z, "w", q.w); return;
				case Color c: PushFields(l, "r", c.r, "g", c.g, "b", c.b, "a", c.a); return;
				case LuaBaseRef r: r.PushTo(l); return;
				case byte[] bytes: l.PushBuffer(bytes); return;
				// Arrays and dictionaries are copied into new tables, so Lua edits never reach the
				// C# object. tolua pushes them as userdata over the same C# object.
				case Array a:
					l.CreateTable(a.Length, 0);
					for (int k = 0; k < a.Length; k++)
					{
						PushVariant(l, a.GetValue(k));
						l.RawSetInteger(-2, k + 1);
					}
					return;
				case IDictionary dict:
					l.CreateTable(0, dict.Count);
					foreach (DictionaryEntry e in dict)
					{
						PushVariant(l, e.Key);
						PushVariant(l, e.Value);
						l.RawSet(-3);
					}
					return;
				case UnityEngine.Object uo when uo == null: l.PushNil(); return;
			}
			LuaState.From(l.Handle).PushObject(l, o);
		}

		static void PushFields(KLua l, params object[] kv)
		{
			l.CreateTable(0, kv.Length / 2);
			for (int i = 0; i < kv.Length; i += 2)
			{
				l.PushNumber((float)kv[i + 1]);
				l.SetField(-2, (string)kv[i]);
			}
		}

		// The self argument of wraps: the object behind a userdata, or a plain value (numbers as double); tables and functions give null.
		public static object ToObject(IntPtr L, int stackPos)
		{
			KLua l = KLua.FromIntPtr(L);
			switch (l.Type(stackPos))
			{
				case LuaType.UserData: return LuaState.From(L).ObjectAt(l, stackPos);
				case LuaType.Number: return l.ToNumber(stackPos);
				case LuaType.String: return l.ToString(stackPos, false);
				case LuaType.Boolean: return l.ToBoolean(stackPos);
				default: return null;
			}
		}

		// Any Lua value as C#: a table of just x, y and z is a Vector3 (as tolua gives its Lua
		// Vector3), other tables become LuaTable, functions LuaFunction.
		public static object ToVarObject(IntPtr L, int stackPos)
		{
			KLua l = KLua.FromIntPtr(L);
			switch (l.Type(stackPos))
			{
				case LuaType.Table when HasFields(l, stackPos, "xyz") && FieldCount(l, stackPos) == 3: return ToVector3(L, stackPos);
				case LuaType.Table: return ToRef(l, stackPos, false);
				case LuaType.Function: return ToRef(l, stackPos, true);
				default: return ToObject(L, stackPos);
			}
		}

		static LuaBaseRef ToRef(KLua l, int stackPos, bool function)
		{
			LuaState state = LuaState.From(l.Handle);
			l.PushCopy(stackPos);
			int reference = l.Ref(LuaRegistry.Index);
			return function ? new LuaFunction(reference, state) : new LuaTable(reference, state);
		}

		public static object[] ToParamsObject(IntPtr L, int stackPos, int count)
		{
			object[] list = new object[Math.Max(count, 0)];
			for (int i = 0; i < list.Length; i++) list[i] = ToVarObject(L, stackPos + i);
			return list;
		}

		public static LuaFunction ToLuaFunction(IntPtr L, int stackPos)
		{
			KLua l = KLua.FromIntPtr(L);
			return l.Type(stackPos) == LuaType.Function ? (LuaFunction)ToRef(l, stackPos, true) : null;
		}

		public static LuaFunction CheckLuaFunction(IntPtr L, int stackPos)
		{
			KLua l = KLua.FromIntPtr(L);
			LuaType t = l.Type(stackPos);
			if (t == LuaType.Nil || t == LuaType.None) return null;
			if (t != LuaType.Function) throw LuaDLL.ArgError(l, stackPos, "function");
			return (LuaFunction)ToRef(l, stackPos, true);
		}

		public static string ToString(IntPtr L, int stackPos)
		{
			KLua l = KLua.FromIntPtr(L);
			return l.IsStringOrNumber(stackPos) ? l.ToString(stackPos, false) : null;
		}

		public static string CheckString(IntPtr L, int stackPos)
		{
			KLua l = KLua.FromIntPtr(L);
			if (l.IsStringOrNumber(stackPos)) return l.ToString(stackPos, false);
			if (l.IsNoneOrNil(stackPos)) return null;
			throw LuaDLL.ArgError(l, stackPos, "string");
		}

		public static void CheckArgsCount(IntPtr L, int count)
		{
			int n = KLua.FromIntPtr(L).GetTop();
			if (n != count) throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
		}

		public static UnityEngine.Object CheckUnityObject(IntPtr L, int stackPos, Type type)
		{
			KLua l = KLua.FromIntPtr(L);
			if (l.IsNoneOrNil(stackPos)) return null;
			if (LuaState.From(L).ObjectAt(l, stackPos) is UnityEngine.Object o && type.IsInstanceOfType(o)) return o;
			throw TypeError(l, stackPos, type);
		}

		// Converts the value at stackPos to `type`, raising a Lua error when it does not fit. Nil gives null for reference types.
		public static object CheckObject(IntPtr L, int stackPos, Type type)
		{
			KLua l = KLua.FromIntPtr(L);
			stackPos = l.AbsIndex(stackPos);
			switch (l.Type(stackPos))
			{
				case LuaType.None:
				case LuaType.Nil:
					if (!type.IsValueType) return null;
					break;
				case LuaType.Number:
					if (type == typeof(object)) return l.ToNumber(stackPos);
					if (type.IsEnum) return Enum.ToObject(type, (long)l.ToNumber(stackPos));
					if (IsNumber(type)) return ConvertNumber(l.ToNumber(stackPos), type);
					break;
				case LuaType.String:
					if (type == typeof(string) || type == typeof(object)) return l.ToString(stackPos, false);
					if (type == typeof(byte[])) return l.ToBuffer(stackPos, false);
					break;
				case LuaType.Boolean:
					if (type == typeof(bool) || type == typeof(object)) return l.ToBoolean(stackPos);
					break;
				case LuaType.Function:
					if (type == typeof(LuaFunction) || type == typeof(object)) return ToRef(l, stackPos, true);
					break;
				case LuaType.Table:
					if (type == typeof(LuaTable) || type == typeof(object)) return ToRef(l, stackPos, false);
					if (type == typeof(Vector3)) return ToVector3(L, stackPos);
					if (type == typeof(Vector2)) return ToVector2(L, stackPos);
					if (type == typeof(Quaternion)) return ToQuaternion(L, stackPos);
					if (type == typeof(Color)) return ToColor(L, stackPos);
					if (type.IsArray) return TableToArray(L, stackPos, type.GetElementType());
					break;
				case LuaType.UserData:
					object o = LuaState.From(L).ObjectAt(l, stackPos);
					if (o != null && type.IsInstanceOfType(o)) return o;
					break;
			}
			throw TypeError(l, stackPos, type);
		}

		static Array TableToArray(IntPtr L, int stackPos, Type element)
		{
			KLua l = KLua.FromIntPtr(L);
			int n = (int)l.RawLen(stackPos);
			Array array = Array.CreateInstance(element, n);
			for (int i = 0; i < n; i++)
			{
				l.RawGetInteger(stackPos, i + 1);
				try { array.SetValue(CheckObject(L, l.GetTop(), element), i); }
				finally { l.Pop(1); }
			}
			return array;
		}

		static T[] CheckArray<T>(IntPtr L, int stackPos)
		{
			KLua l = KLua.FromIntPtr(L);
			if (l.IsNoneOrNil(stackPos)) return null;
			if (l.Type(stackPos) == LuaType.UserData && LuaState.From(L).ObjectAt(l, stackPos) is T[] a) return a;
			if (l.Type(stackPos) != LuaType.Table) throw TypeError(l, stackPos, typeof(T[]));
			return (T[])TableToArray(L, l.AbsIndex(stackPos), typeof(T));
		}

		public static string[] CheckStringArray(IntPtr L, int stackPos) => CheckArray<string>(L, stackPos);
		public static T[] CheckObjectArray<T>(IntPtr L, int stackPos) => CheckArray<T>(L, stackPos);
		public static T[] CheckNumberArray<T>(IntPtr L, int stackPos) => CheckArray<T>(L, stackPos);

		public static Vector3 ToVector3(IntPtr L, int stackPos)
		{
			KLua l = KLua.FromIntPtr(L);
			return new Vector3(Field(l, stackPos, "x"), Field(l, stackPos, "y"), Field(l, stackPos, "z"));
		}

		public static Vector2 ToVector2(IntPtr L, int stackPos)
		{
			KLua l = KLua.FromIntPtr(L);
			return new Vector2(Field(l, stackPos, "x"), Field(l, stackPos, "y"));
		}

		public static Quaternion ToQuaternion(IntPtr L, int stackPos)
		{
			KLua l = KLua.FromIntPtr(L);
			return new Quaternion(Field(l, stackPos, "x"), Field(l, stackPos, "y"), Field(l, stackPos, "z"), Field(l, stackPos, "w"));
		}

		public static Color ToColor(IntPtr L, int stackPos)
		{
			KLua l = KLua.FromIntPtr(L);
			return new Color(Field(l, stackPos, "r"), Field(l, stackPos, "g"), Field(l, stackPos, "b"), Field(l, stackPos, "a", 1f));
		}

		// A number field of a table (raw access); `absent` when missing or not a table.
		static float Field(KLua l, int table, string key, float absent = 0f)
		{
			if (l.Type(table) != LuaType.Table) return absent;
			table = l.AbsIndex(table);
			l.PushString(key);
			float v = l.RawGet(table) == LuaType.Number ? (float)l.ToNumber(-1) : absent;
			l.Pop(1);
			return v;
		}

		internal static bool HasFields(KLua l, int table, string fields)
		{
			if (l.Type(table) != LuaType.Table) return false;
			table = l.AbsIndex(table);
			foreach (char c in fields)
			{
				l.PushString(c.ToString());
				bool ok = l.RawGet(table) == LuaType.Number;
				l.Pop(1);
				if (!ok) return false;
			}
			return true;
		}

		static int FieldCount(KLua l, int table)
		{
			table = l.AbsIndex(table);
			int n = 0;
			l.PushNil();
			while (l.Next(table))
			{
				n++;
				l.Pop(1);
			}
			return n;
		}

		internal static bool IsNumber(Type t)
		{
			return t.IsPrimitive && t != typeof(bool) && t != typeof(IntPtr) && t != typeof(UIntPtr) || t == typeof(decimal);
		}

		internal static object ConvertNumber(double d, Type t)
		{
			if (t == typeof(double)) return d;
			if (t == typeof(float)) return (float)d;
			if (t == typeof(decimal)) return (decimal)d;
			return Convert.ChangeType(Math.Truncate(d), t);
		}

		static LuaException TypeError(KLua l, int stackPos, Type type)
		{
			object o = l.Type(stackPos) == LuaType.UserData ? LuaState.From(l.Handle).ObjectAt(l, stackPos) : null;
			string got = o != null ? LuaMisc.GetTypeName(o.GetType()) : l.TypeName(stackPos);
			return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", stackPos, LuaMisc.GetTypeName(type), got));
		}
	}

	public static class TypeChecker
	{
		// True when each value from `begin` on can be read as the matching type (used to pick an overload).
		public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
		{
			KLua l = KLua.FromIntPtr(L);
			for (int i = 0; i < types.Length; i++)
			{
				if (!CheckType(l, begin + i, types[i])) return false;
			}
			return true;
		}

		static bool CheckType(KLua l, int pos, Type t)
		{
			LuaType lt = l.Type(pos);
			if (t == typeof(object)) return true;
			if (ToLua.IsNumber(t)) return lt == LuaType.Number;
			if (t == typeof(bool)) return lt == LuaType.Boolean;
			if (t == typeof(string)) return lt == LuaType.String || lt == LuaType.Nil;
			if (t == typeof(LuaFunction)) return lt == LuaType.Function || lt == LuaType.Nil;
			if (t == typeof(LuaTable)) return lt == LuaType.Table || lt == LuaType.Nil;
			if (t == typeof(Vector3)) return ToLua.HasFields(l, pos, "xyz");
			if (t == typeof(Vector2)) return ToLua.HasFields(l, pos, "xy");
			if (t == typeof(Quaternion)) return ToLua.HasFields(l, pos, "xyzw");
			if (t == typeof(Color)) return ToLua.HasFields(l, pos, "rgb");
			switch (lt)
			{
				case LuaType.Nil: return !t.IsValueType;
				case LuaType.Function: return typeof(Delegate).IsAssignableFrom(t);
				case LuaType.Table: return t.IsArray;
				case LuaType.UserData:
					object o = LuaState.From(l.Handle).ObjectAt(l, pos);
					return o != null && t.IsInstanceOfType(o);
				default: return false;
			}
		}
	}
}
