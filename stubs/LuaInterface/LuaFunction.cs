// Stands in for tolua's LuaBaseRef, LuaFunction, LuaTable and LuaDelegate: C# handles on Lua values held in the registry.
using System;
using KeraLua;
using UnityEngine;
using KLua = KeraLua.Lua;

namespace LuaInterface
{
	public class LuaBaseRef : IDisposable
	{
		internal const int Registry = (int)LuaRegistry.Index;
		internal int reference;
		internal LuaState state;

		internal LuaBaseRef(int reference, LuaState state)
		{
			this.reference = reference;
			this.state = state;
		}

		internal void PushTo(KLua l)
		{
			if (reference <= 0) l.PushNil();
			else l.RawGetInteger(Registry, reference);
		}

		public LuaState GetLuaState() => state;

		public virtual void Dispose()
		{
			if (reference > 0 && state != null && !state.IsClosed) state.lua.Unref(LuaRegistry.Index, reference);
			reference = -1;
		}
	}

	// Call frame: BeginPCall pushes a traceback handler and the function, Push* add arguments, PCall
	// runs it (a Lua error becomes a LuaException carrying message and traceback), Check* read the
	// results in order, EndPCall restores the stack.
	public class LuaFunction : LuaBaseRef
	{
		int oldTop = -1, funcPos, readPos;

		internal LuaFunction(int reference, LuaState state) : base(reference, state) { }

		public void BeginPCall()
		{
			if (state == null || state.IsClosed || reference <= 0) throw new LuaException("LuaFunction used after its state or reference was released");
			KLua l = state.lua;
			oldTop = l.GetTop();
			l.CheckStack(4);
			state.PushTraceback();
			l.RawGetInteger(Registry, reference);
			funcPos = oldTop + 2;
		}

		public void Push(object o)
		{
			state.lua.CheckStack(4);
			ToLua.PushVariant(state.lua, o);
		}

		public void PushObject(object o) => Push(o);

		public void PushArgs(object[] args)
		{
			if (args == null) return;
			foreach (object o in args) Push(o);
		}

		public void PCall()
		{
			KLua l = state.lua;
			int top = oldTop, pos = funcPos;
			LuaStatus status = l.PCall(l.GetTop() - pos, -1, pos - 1);
			oldTop = top;
			funcPos = readPos = pos;
			if (status == LuaStatus.OK) return;
			string msg = l.ToString(-1, false);
			l.SetTop(top);
			oldTop = -1;
			throw new LuaException(msg);
		}

		public void EndPCall()
		{
			if (oldTop >= 0 && !state.IsClosed) state.lua.SetTop(oldTop);
			oldTop = -1;
		}

		public double CheckNumber()
		{
			KLua l = state.lua;
			int pos = readPos++;
			if (pos > l.GetTop() || !l.IsNumber(pos)) throw ResultError(l, pos, "number");
			return l.ToNumber(pos);
		}

		public bool CheckBoolean()
		{
			KLua l = state.lua;
			int pos = readPos++;
			if (pos > l.GetTop() || !l.IsBoolean(pos)) throw ResultError(l, pos, "boolean");
			return l.ToBoolean(pos);
		}

		public object CheckVariant()
		{
			int pos = readPos++;
			return pos > state.lua.GetTop() ? null : ToLua.ToVarObject(state.L, pos);
		}

		public object CheckObject(Type t)
		{
			int pos = readPos++;
			if (pos > state.lua.GetTop()) state.lua.SetTop(pos);
			return ToLua.CheckObject(state.L, pos, t);
		}

		public Vector3 CheckVector3()
		{
			KLua l = state.lua;
			int pos = readPos++;
			if (pos > l.GetTop() || !ToLua.HasFields(l, pos, "xyz")) throw ResultError(l, pos, "Vector3");
			return ToLua.ToVector3(state.L, pos);
		}

		public Quaternion CheckQuaternion()
		{
			KLua l = state.lua;
			int pos = readPos++;
			if (pos > l.GetTop() || !ToLua.HasFields(l, pos, "xyzw")) throw ResultError(l, pos, "Quaternion");
			return ToLua.ToQuaternion(state.L, pos);
		}

		LuaException ResultError(KLua l, int pos, string expected)
		{
			string got = pos > l.GetTop() ? "no value" : l.TypeName(pos);
			return new LuaException(string.Format("result #{0} of lua function: {1} expected, got {2}", pos - funcPos + 1, expected, got));
		}

		// Calls with the given arguments and returns every result (numbers as double).
		public object[] Call(params object[] args)
		{
			BeginPCall();
			PushArgs(args);
			PCall();
			object[] results = new object[Math.Max(state.lua.GetTop() - funcPos + 1, 0)];
			for (int i = 0; i < results.Length; i++) results[i] = ToLua.ToVarObject(state.L, funcPos + i);
			EndPCall();
			return results;
		}
	}

	public class LuaTable : LuaBaseRef
	{
		internal LuaTable(int reference, LuaState state) : base(reference, state) { }

		// t[key] as Lua reads it (metamethods included); numbers as double.
		public object this[string key] => state.TableGet(reference, key);

		public int Length
		{
			get
			{
				KLua l = state.lua;
				l.RawGetInteger(Registry, reference);
				int n = (int)l.RawLen(-1);
				l.Pop(1);
				return n;
			}
		}

		// The array part t[1..#t].
		public object[] ToArray()
		{
			KLua l = state.lua;
			l.RawGetInteger(Registry, reference);
			int table = l.GetTop();
			object[] list = new object[(int)l.RawLen(table)];
			for (int i = 0; i < list.Length; i++)
			{
				l.RawGetInteger(table, i + 1);
				list[i] = ToLua.ToVarObject(state.L, table + 1);
				l.Pop(1);
			}
			l.Pop(1);
			return list;
		}

		public LuaFunction GetLuaFunction(string name)
		{
			object o = this[name];
			if (o is LuaFunction f) return f;
			(o as LuaBaseRef)?.Dispose();
			return null;
		}
	}

	/// <summary>
	/// tolua's LuaDelegate also holds a self table for calls made on a Lua object; this stub keeps
	/// only the function.
	/// </summary>
	public class LuaDelegate
	{
		public LuaFunction func;

		public LuaDelegate(LuaFunction func)
		{
			this.func = func;
		}
	}
}
