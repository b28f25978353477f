// Stands in for lua-protobuf, the pb module that LuaDLL.luaopen_pb opens: pb.encode(typeName, table) -> bytes and
// pb.decode(typeName, bytes) -> table. The schema is the client's own protobuf-net contracts, found by full type name
// ("Message.ReqLogin") among the loaded assemblies; protobuf-net does the serializing. Table keys are the contracts'
// [ProtoMember] property names; a nested contract is a table, a repeated field an array.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using KeraLua;
using ProtoBuf;
using KLua = KeraLua.Lua;

namespace LuaInterface
{
	static class Pb
	{
		internal static int Open(IntPtr L)
		{
			LuaDLL.EmptyModule(L, "pb");
			KLua l = KLua.FromIntPtr(L);
			LuaState state = LuaState.From(L);
			state.PushFunction(Encode);
			l.SetField(-2, "encode");
			state.PushFunction(Decode);
			l.SetField(-2, "decode");
			return 1;
		}

		static int Encode(IntPtr L)
		{
			KLua l = KLua.FromIntPtr(L);
			Type type = Contract(ToLua.CheckString(L, 1));
			if (l.Type(2) != LuaType.Table) throw LuaDLL.ArgError(l, 2, "table");
			object msg = Activator.CreateInstance(type);
			Fill(l, 2, msg);
			MemoryStream stream = new MemoryStream();
			Serializer.NonGeneric.Serialize(stream, msg);
			l.PushBuffer(stream.ToArray());
			return 1;
		}

		static int Decode(IntPtr L)
		{
			KLua l = KLua.FromIntPtr(L);
			Type type = Contract(ToLua.CheckString(L, 1));
			byte[] bytes = (byte[])ToLua.CheckObject(L, 2, typeof(byte[]));
			Push(l, Serializer.NonGeneric.Deserialize(type, new MemoryStream(bytes)));
			return 1;
		}

		static Type Contract(string name)
		{
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = asm.GetType(name);
				if (t != null && typeof(IExtensible).IsAssignableFrom(t)) return t;
			}
			throw new LuaException("no message type " + name);
		}

		static PropertyInfo[] Members(Type t) => Array.FindAll(t.GetProperties(), p => p.IsDefined(typeof(ProtoMemberAttribute)));

		// Sets msg's members from the table at index table (absolute); absent fields keep their defaults.
		static void Fill(KLua l, int table, object msg)
		{
			foreach (PropertyInfo p in Members(msg.GetType()))
			{
				l.PushString(p.Name);
				if (l.RawGet(table) != LuaType.Nil)
				{
					if (p.GetValue(msg) is IList list && p.PropertyType != typeof(byte[]))
					{
						CheckTable(l, p.Name);
						Type element = p.PropertyType.GetGenericArguments()[0];
						int n = (int)l.RawLen(-1);
						for (int i = 1; i <= n; i++)
						{
							l.RawGetInteger(-1, i);
							list.Add(Value(l, element, p.Name));
							l.Pop(1);
						}
					}
					else p.SetValue(msg, Value(l, p.PropertyType, p.Name));
				}
				l.Pop(1);
			}
		}

		// The value on top of the stack as type t.
		static object Value(KLua l, Type t, string field)
		{
			if (t == typeof(string)) return l.ToString(-1, false);
			if (t == typeof(byte[])) return l.ToBuffer(-1, false);
			if (t == typeof(bool)) return l.ToBoolean(-1);
			if (t == typeof(float) || t == typeof(double)) return Convert.ChangeType(l.ToNumber(-1), t);
			if (t.IsPrimitive) return Convert.ChangeType(l.IsInteger(-1) ? l.ToInteger(-1) : (long)l.ToNumber(-1), t);
			CheckTable(l, field);
			object msg = Activator.CreateInstance(t);
			Fill(l, l.GetTop(), msg);
			return msg;
		}

		static void CheckTable(KLua l, string field)
		{
			if (l.Type(-1) != LuaType.Table) throw new LuaException("table expected for field '" + field + "', got " + l.TypeName(-1));
		}

		// A contract as a table of its set members, a list as an array, anything else as ToLua pushes it.
		static void Push(KLua l, object value)
		{
			if (value is IExtensible)
			{
				l.NewTable();
				foreach (PropertyInfo p in Members(value.GetType()))
				{
					object v = p.GetValue(value);
					if (v == null) continue;
					Push(l, v);
					l.SetField(-2, p.Name);
				}
			}
			else if (value is IList list && !(value is byte[]))
			{
				l.CreateTable(list.Count, 0);
				for (int i = 0; i < list.Count; i++)
				{
					Push(l, list[i]);
					l.RawSetInteger(-2, i + 1);
				}
			}
			else ToLua.PushVariant(l, value);
		}
	}
}
