// Stands in for tolua's LuaState (state, script loading, class registration, object translation) and LuaFileUtils, over KeraLua (Lua 5.4).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;
using KLua = KeraLua.Lua;
using KFunction = KeraLua.LuaFunction;

namespace LuaInterface
{
	// Where DoFile and require read scripts. The game replaces Instance with a subclass reading its bundle.
	public class LuaFileUtils
	{
		static LuaFileUtils instance;

		public static LuaFileUtils Instance
		{
			get => instance ??= new LuaFileUtils();
			set => instance = value;
		}

		// fileName as DoFile got it ("main.lua"), or a module path from require ("a/b.lua"); null when missing.
		public virtual byte[] ReadFile(string fileName)
		{
			// This stub treats the name only as a path relative to the working directory. tolua's
			// LuaFileUtils instead looks the name up through its list of search paths.
			return File.Exists(fileName) ? File.ReadAllBytes(fileName) : null;
		}
	}

	public class LuaState : IDisposable
	{
		const int Registry = (int)LuaRegistry.Index;
		const int Magic = 0x746F4C75;

		// Lua side of the class layer. Every C# function reaches Lua wrapped by T.wrap (see LuaDLL).
		// A class is a table reachable by its dotted path (its static side) plus a record `mt` used
		// as the metatable of its instances: functions live in the class table, getters and setters
		// in mt[".get"]/mt[".set"], and lookups walk mt[".base"] for inherited members.
		const string Bootstrap = @"
local ERR, gc, tostr = ...
local rawget, rawset, error, select, type, setmetatable, tostring = rawget, rawset, error, select, type, setmetatable, tostring
local T = {}
local function pass(...)
	if (...) == ERR then error((select(2, ...)), 0) end
	return ...
end
function T.wrap(f) return function(...) return pass(f(...)) end end
function T.traceback(e) return debug.traceback(tostring(e), 2) end
local function lookup(mt, k)
	repeat
		local v = rawget(mt['.cls'], k)
		if v ~= nil then return v end
		local g = mt['.get'][k]
		if g ~= nil then return nil, g end
		mt = mt['.base']
	until mt == nil
end
local function setter(mt, k)
	repeat
		local s = mt['.set'][k]
		if s ~= nil then return s end
		mt = mt['.base']
	until mt == nil
end
function T.class(path)
	local cls = _G
	for part in path:gmatch('[^%.]+') do
		local t = rawget(cls, part)
		if type(t) ~= 'table' then t = {} rawset(cls, part, t) end
		cls = t
	end
	local mt = {['.cls'] = cls, ['.get'] = {}, ['.set'] = {}, __gc = gc, __tostring = tostr}
	local function index(o, k)
		local v, g = lookup(mt, k)
		if g ~= nil then return g(o) end
		return v
	end
	mt.__index = index
	mt.__newindex = function(o, k, v)
		local s = setter(mt, k)
		if s == nil then error('field or property ' .. tostring(k) .. ' does not exist or is read-only in ' .. path, 2) end
		return s(o, v)
	end
	setmetatable(cls, {__index = index,
		__newindex = function(t, k, v)
			local s = setter(mt, k)
			if s ~= nil then return s(t, v) end
			if select(2, lookup(mt, k)) ~= nil then error(path .. '.' .. tostring(k) .. ' is read-only', 2) end
			rawset(t, k, v)
		end,
		__call = function(_, ...)
			local new = rawget(cls, 'New')
			if new == nil then error(path .. ' has no New', 2) end
			return new(...)
		end})
	return mt
end
function T.func(mt, name, f)
	f = T.wrap(f)
	if name:sub(1, 2) == '__' then mt[name] = f else rawset(mt['.cls'], name, f) end
end
function T.var(mt, name, get, set)
	if get then mt['.get'][name] = T.wrap(get) end
	if set then mt['.set'][name] = T.wrap(set) end
end
function T.link(mt, base)
	mt['.base'] = base
	if mt.__eq == nil then mt.__eq = base.__eq end
	if mt.__tostring == tostr then mt.__tostring = base.__tostring end
end
function T.generic() return {__gc = gc, __tostring = tostr, __index = function() return nil end} end
function T.get(t, k) return t[k] end
function T.path(name)
	local v = _G
	for part in name:gmatch('[^%.]+') do
		if type(v) ~= 'table' then return nil end
		v = v[part]
	end
	return v
end
return T
";

		static readonly IntPtr ErrSentinel = Marshal.AllocHGlobal(8);
		static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
		static readonly KFunction gcFunction = CollectObject;
		static readonly KFunction toStringFunction = ObjectToString;
		static IntPtr lastMain;
		static LuaState lastState;

		internal KLua lua;
		internal IntPtr L;
		readonly int tRef, uboxRef, genericMtRef, tracebackRef;
		readonly List<Delegate> rooted = new List<Delegate>();
		readonly List<object> objects = new List<object>();
		readonly Stack<int> freeSlots = new Stack<int>();
		readonly Dictionary<object, int> backmap = new Dictionary<object, int>(new ObjectKey());
		readonly Dictionary<Type, int> classMt = new Dictionary<Type, int>();
		readonly Dictionary<Type, int> mtCache = new Dictionary<Type, int>();
		readonly Dictionary<Type, List<int>> waitingForBase = new Dictionary<Type, List<int>>();
		readonly List<LuaFunction> delayed = new List<LuaFunction>();
		Type curType, curBase;
		int curMt = -1;
		bool searcherInstalled;

		public LuaState()
		{
			lua = new KLua(true);
			lua.Encoding = Encoding.UTF8;
			L = lua.Handle;
			states[L] = this;

			lua.LoadString(Bootstrap, "=tolua");
			lua.PushLightUserData(ErrSentinel);
			lua.PushCFunction(gcFunction);
			lua.PushCFunction(toStringFunction);
			Check(lua.PCall(3, 1, 0));
			tRef = lua.Ref(LuaRegistry.Index);

			lua.NewTable();
			lua.NewTable();
			lua.PushString("v");
			lua.SetField(-2, "__mode");
			lua.SetMetaTable(-2);
			uboxRef = lua.Ref(LuaRegistry.Index);

			PushT("generic");
			Check(lua.PCall(0, 1, 0));
			genericMtRef = lua.Ref(LuaRegistry.Index);
			PushT("traceback");
			tracebackRef = lua.Ref(LuaRegistry.Index);
		}

		// Calls an opener (luaopen_*) and leaves the module it returns on the stack.
		public void OpenLibs(LuaCSFunction open)
		{
			PushFunction(open);
			Check(lua.PCall(0, 1, 0));
		}

		public void LuaGetField(int index, string key) => lua.GetField(index, key);
		public void LuaSetField(int index, string key) => lua.SetField(index, key);
		public void LuaSetTop(int top) => lua.SetTop(top);
		public int LuaGC(LuaGCOptions what, int data = 0) => lua.GarbageCollector((LuaGC)(int)what, data);

		// Puts a package searcher in front of the file searchers so require reads through LuaFileUtils too.
		public void Start()
		{
			if (searcherInstalled) return;
			searcherInstalled = true;
			int top = lua.GetTop();
			lua.GetGlobal("package");
			lua.GetField(-1, "searchers");
			int searchers = lua.GetTop();
			for (int i = (int)lua.RawLen(searchers); i >= 2; i--)
			{
				lua.RawGetInteger(searchers, i);
				lua.RawSetInteger(searchers, i + 1);
			}
			PushFunction(SearchModule);
			lua.RawSetInteger(searchers, 2);
			lua.SetTop(top);
		}

		static int SearchModule(IntPtr L)
		{
			KLua l = KLua.FromIntPtr(L);
			string module = l.ToString(1, false);
			string file = module.Replace('.', '/') + ".lua";
			byte[] bytes = LuaFileUtils.Instance.ReadFile(file);
			if (bytes == null)
			{
				l.PushString("\n\tno file '" + file + "' in LuaFileUtils");
				return 1;
			}
			if (l.LoadBuffer(bytes, "@" + file) != LuaStatus.OK) return LuaDLL.luaL_throw(L, l.ToString(-1, false));
			l.PushString(file);
			return 2;
		}

		public void DoFile(string fileName)
		{
			byte[] bytes = LuaFileUtils.Instance.ReadFile(fileName);
			if (bytes == null) throw new LuaException("cannot open " + fileName);
			int top = lua.GetTop();
			lua.RawGetInteger(Registry, tracebackRef);
			if (lua.LoadBuffer(bytes, "@" + fileName) != LuaStatus.OK)
			{
				string err = lua.ToString(-1, false);
				lua.SetTop(top);
				throw new LuaException(err);
			}
			LuaStatus status = lua.PCall(0, 0, top + 1);
			string msg = status == LuaStatus.OK ? null : lua.ToString(-1, false);
			lua.SetTop(top);
			if (msg != null) throw new LuaException(msg);
		}

		public LuaFunction GetFunction(string name, bool beLogMiss = true)
		{
			// tolua caches GetFunction results by name and hands back the same LuaFunction for
			// repeated calls. Here every call takes a fresh registry reference and makes a new
			// LuaFunction, so each result must be disposed on its own.
			if (PushPath(name) == LuaType.Function) return new LuaFunction(lua.Ref(LuaRegistry.Index), this);
			lua.Pop(1);
			if (beLogMiss) UnityEngine.Debug.LogWarning("Lua function " + name + " not exists");
			return null;
		}

		public LuaTable GetTable(string name, bool beLogMiss = true)
		{
			if (PushPath(name) == LuaType.Table) return new LuaTable(lua.Ref(LuaRegistry.Index), this);
			lua.Pop(1);
			if (beLogMiss) UnityEngine.Debug.LogWarning("Lua table " + name + " not exists");
			return null;
		}

		// Pushes the value at a dotted path ("a.b.c") from the globals, or nil.
		LuaType PushPath(string name)
		{
			PushT("path");
			lua.PushString(name);
			if (lua.PCall(1, 1, 0) != LuaStatus.OK)
			{
				lua.Pop(1);
				lua.PushNil();
			}
			return lua.Type(-1);
		}

		internal object TableGet(int reference, string key)
		{
			int top = lua.GetTop();
			PushT("get");
			lua.RawGetInteger(Registry, reference);
			lua.PushString(key);
			Check(lua.PCall(2, 1, 0));
			object value = ToLua.ToVarObject(L, top + 1);
			lua.SetTop(top);
			return value;
		}

		// Calls a global function (dotted name) if it exists; a Lua error is logged.
		internal void CallGlobal(string name, params object[] args)
		{
			int top = lua.GetTop();
			PushTraceback();
			if (PushPath(name) == LuaType.Function)
			{
				foreach (object o in args) ToLua.PushVariant(lua, o);
				if (lua.PCall(args.Length, 0, top + 1) != LuaStatus.OK) UnityEngine.Debug.LogError(lua.ToString(-1, false));
			}
			lua.SetTop(top);
		}

		// Released at the next LuaLooper frame (a function may still be on the call stack now).
		public void DelayDispose(LuaFunction func)
		{
			if (func != null) delayed.Add(func);
		}

		internal void DisposeDelayed()
		{
			if (delayed.Count == 0) return;
			LuaFunction[] list = delayed.ToArray();
			delayed.Clear();
			foreach (LuaFunction f in list) f.Dispose();
		}

		internal bool IsClosed => lua == null;

		public void Dispose()
		{
			if (lua == null) return;
			delayed.Clear();
			lua.Close();
			states.Remove(L);
			if (lastState == this) lastState = null;
			lua = null;
			objects.Clear();
			backmap.Clear();
			rooted.Clear();
		}

		// ---- class registration (used by the *Wrap.Register methods) ----

		public void BeginClass(Type t, Type baseType, string name = null)
		{
			Begin(ClassPath(t, name));
			curType = t;
			curBase = baseType;
			classMt[t] = curMt;
			mtCache.Clear();
		}

		public void EndClass()
		{
			if (curBase != null && curBase != typeof(object))
			{
				if (classMt.TryGetValue(curBase, out int baseMt)) Link(curMt, baseMt);
				else
				{
					if (!waitingForBase.TryGetValue(curBase, out List<int> list)) waitingForBase[curBase] = list = new List<int>();
					list.Add(curMt);
				}
			}
			if (waitingForBase.TryGetValue(curType, out List<int> children))
			{
				foreach (int child in children) Link(child, curMt);
				waitingForBase.Remove(curType);
			}
			curType = curBase = null;
			curMt = -1;
		}

		public void BeginEnum(Type t) => BeginClass(t, null);
		public void EndEnum() => EndClass();

		public void BeginStaticLibs(string name)
		{
			Begin(name);
			curType = curBase = null;
		}

		public void EndStaticLibs() => curMt = -1;

		public void RegFunction(string name, LuaCSFunction func)
		{
			PushT("func");
			lua.RawGetInteger(Registry, curMt);
			lua.PushString(name);
			lua.PushCFunction(Trampoline(func));
			Check(lua.PCall(3, 0, 0));
		}

		public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
		{
			PushT("var");
			lua.RawGetInteger(Registry, curMt);
			lua.PushString(name);
			if (get != null) lua.PushCFunction(Trampoline(get)); else lua.PushNil();
			if (set != null) lua.PushCFunction(Trampoline(set)); else lua.PushNil();
			Check(lua.PCall(4, 0, 0));
		}

		void Begin(string path)
		{
			PushT("class");
			lua.PushString(path);
			Check(lua.PCall(1, 1, 0));
			curMt = lua.Ref(LuaRegistry.Index);
		}

		void Link(int mt, int baseMt)
		{
			PushT("link");
			lua.RawGetInteger(Registry, mt);
			lua.RawGetInteger(Registry, baseMt);
			Check(lua.PCall(2, 0, 0));
		}

		// Tower.EEventID -> "Tower.EEventID"; nested types hang under their declaring type; name replaces the type's own name.
		static string ClassPath(Type t, string name)
		{
			if (name == null)
			{
				name = t.Name;
				int tick = name.IndexOf('`');
				if (tick >= 0) name = name.Substring(0, tick);
			}
			if (t.IsNested) return ClassPath(t.DeclaringType, null) + "." + name;
			return string.IsNullOrEmpty(t.Namespace) ? name : t.Namespace + "." + name;
		}

		void PushT(string field)
		{
			lua.RawGetInteger(Registry, tRef);
			lua.GetField(-1, field);
			lua.Remove(-2);
		}

		void Check(LuaStatus status)
		{
			if (status == LuaStatus.OK) return;
			string msg = lua.ToString(-1, false);
			lua.Pop(1);
			throw new LuaException(msg);
		}

		internal void PushTraceback() => lua.RawGetInteger(Registry, tracebackRef);

		// ---- C# functions seen from Lua ----

		KFunction Trampoline(LuaCSFunction fn)
		{
			KFunction k = l => Invoke(fn, l);
			rooted.Add(k);
			return k;
		}

		internal static int Invoke(LuaCSFunction fn, IntPtr L)
		{
			int n = 0;
			string err = null;
			LuaDLL.pendingError = null;
			try { n = fn(L); }
			catch (Exception e) { err = e.Message; }
			if (LuaDLL.pendingError != null)
			{
				err = LuaDLL.pendingError;
				LuaDLL.pendingError = null;
			}
			if (err == null) return n;
			KLua l = KLua.FromIntPtr(L);
			l.SetTop(0);
			l.PushLightUserData(ErrSentinel);
			l.PushString(err);
			return 2;
		}

		// Pushes a Lua closure around a C# function, wrapped like registered functions.
		internal void PushFunction(LuaCSFunction fn)
		{
			PushT("wrap");
			lua.PushCFunction(Trampoline(fn));
			Check(lua.PCall(1, 1, 0));
		}

		// ---- objects: userdata holding an index into `objects`, one userdata per live object ----

		internal static LuaState From(IntPtr L)
		{
			IntPtr main = KLua.FromIntPtr(L).MainThread.Handle;
			if (main == lastMain && lastState != null) return lastState;
			if (!states.TryGetValue(main, out LuaState state)) throw new LuaException("no LuaState for this lua_State");
			lastMain = main;
			lastState = state;
			return state;
		}

		internal void PushObject(KLua l, object o)
		{
			if (backmap.TryGetValue(o, out int idx))
			{
				l.RawGetInteger(Registry, uboxRef);
				if (l.RawGetInteger(-1, idx) == LuaType.UserData)
				{
					l.Remove(-2);
					return;
				}
				l.Pop(2);
			}
			if (freeSlots.Count > 0)
			{
				idx = freeSlots.Pop();
				objects[idx] = o;
			}
			else
			{
				idx = objects.Count;
				objects.Add(o);
			}
			backmap[o] = idx;
			IntPtr p = l.NewUserData(8);
			Marshal.WriteInt32(p, Magic);
			Marshal.WriteInt32(p, 4, idx);
			l.RawGetInteger(Registry, MetatableOf(o.GetType()));
			l.SetMetaTable(-2);
			l.RawGetInteger(Registry, uboxRef);
			l.PushCopy(-2);
			l.RawSetInteger(-2, idx);
			l.Pop(1);
		}

		// The C# object behind a userdata of ours, or null.
		internal object ObjectAt(KLua l, int index)
		{
			int idx = SlotAt(l, index);
			return idx < 0 ? null : objects[idx];
		}

		static int SlotAt(KLua l, int index)
		{
			if (l.Type(index) != LuaType.UserData || l.RawLen(index) != 8) return -1;
			IntPtr p = l.ToUserData(index);
			return Marshal.ReadInt32(p) == Magic ? Marshal.ReadInt32(p, 4) : -1;
		}

		int MetatableOf(Type t)
		{
			if (mtCache.TryGetValue(t, out int mt)) return mt;
			mt = genericMtRef;
			for (Type b = t; b != null; b = b.BaseType)
			{
				if (classMt.TryGetValue(b, out int found))
				{
					mt = found;
					break;
				}
			}
			mtCache[t] = mt;
			return mt;
		}

		static int CollectObject(IntPtr L)
		{
			try
			{
				KLua l = KLua.FromIntPtr(L);
				if (!states.TryGetValue(l.MainThread.Handle, out LuaState state)) return 0;
				int idx = SlotAt(l, 1);
				if (idx < 0 || idx >= state.objects.Count) return 0;
				object o = state.objects[idx];
				state.objects[idx] = null;
				state.freeSlots.Push(idx);
				if (o != null && state.backmap.TryGetValue(o, out int cur) && cur == idx) state.backmap.Remove(o);
			}
			catch (Exception) { }
			return 0;
		}

		static int ObjectToString(IntPtr L)
		{
			KLua l = KLua.FromIntPtr(L);
			string s = null;
			try { s = From(L).ObjectAt(l, 1)?.ToString(); }
			catch (Exception) { }
			l.PushString(s ?? "userdata");
			return 1;
		}

		// Enums are cached by value (one userdata per member), everything else by reference.
		sealed class ObjectKey : IEqualityComparer<object>
		{
			public new bool Equals(object a, object b) => a is Enum ? a.Equals(b) : ReferenceEquals(a, b);
			public int GetHashCode(object o) => o is Enum ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o);
		}
	}
}
