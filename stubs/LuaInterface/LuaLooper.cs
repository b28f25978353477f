// Stands in for tolua's LuaLooper (the per-frame beat into Lua) and LuaCoroutine (Lua waits driven by Unity coroutines).
using System;
using System.Collections;
using KeraLua;
using UnityEngine;
using KLua = KeraLua.Lua;

namespace LuaInterface
{
	// Calls the Lua globals Update(deltaTime, unscaledDeltaTime), LateUpdate() and FixedUpdate(fixedDeltaTime) when they exist.
	public class LuaLooper : MonoBehaviour
	{
		public LuaState luaState;

		bool Live => luaState != null && !luaState.IsClosed;

		void Update()
		{
			if (Live) luaState.CallGlobal("Update", (double)Time.deltaTime, (double)Time.unscaledDeltaTime);
		}

		void LateUpdate()
		{
			if (!Live) return;
			luaState.CallGlobal("LateUpdate");
			luaState.DisposeDelayed();
		}

		void FixedUpdate()
		{
			if (Live) luaState.CallGlobal("FixedUpdate", (double)Time.fixedDeltaTime);
		}
	}

	// Lua globals: StartCoroutine(fn, ...) runs fn as a coroutine; inside it WaitForSeconds(s),
	// WaitForFixedUpdate(), WaitForEndOfFrame() and Yield(x) (x: a yield instruction, or nil for one
	// frame) suspend it until the MonoBehaviour's Unity coroutine resumes it.
	public static class LuaCoroutine
	{
		const string Script = @"
local wait = ...
local create, resume, running, yield = coroutine.create, coroutine.resume, coroutine.running, coroutine.yield
local function pause(kind, arg)
	local co, main = running()
	if main then error('cannot wait outside a coroutine', 3) end
	wait(co, kind, arg)
	return yield()
end
function WaitForSeconds(t) return pause(1, t) end
function WaitForFixedUpdate() return pause(2) end
function WaitForEndOfFrame() return pause(3) end
function Yield(x) return pause(4, x) end
function StartCoroutine(f, ...)
	local co = create(f)
	local ok, err = resume(co, ...)
	if not ok then error(debug.traceback(co, err), 0) end
	return co
end
return function(co)
	local ok, err = resume(co)
	if not ok then error(debug.traceback(co, err), 0) end
end
";

		public static void Register(LuaState state, MonoBehaviour behaviour)
		{
			KLua lua = state.lua;
			LuaFunction resumer = null;
			LuaCSFunction wait = L =>
			{
				KLua l = KLua.FromIntPtr(L);
				int kind = (int)l.ToNumber(2);
				object instruction;
				if (kind == 1) instruction = new WaitForSeconds((float)l.ToNumber(3));
				else if (kind == 2) instruction = new WaitForFixedUpdate();
				else if (kind == 3) instruction = new WaitForEndOfFrame();
				else instruction = ToLua.ToObject(L, 3);
				l.PushCopy(1);
				int co = l.Ref(LuaRegistry.Index);
				behaviour.StartCoroutine(Resume(state, resumer, co, instruction));
				return 0;
			};
			int top = lua.GetTop();
			if (lua.LoadString(Script, "=coroutine") != LuaStatus.OK) throw new LuaException(lua.ToString(-1, false));
			state.PushFunction(wait);
			if (lua.PCall(1, 1, 0) != LuaStatus.OK)
			{
				string msg = lua.ToString(-1, false);
				lua.SetTop(top);
				throw new LuaException(msg);
			}
			resumer = new LuaFunction(lua.Ref(LuaRegistry.Index), state);
		}

		static IEnumerator Resume(LuaState state, LuaFunction resumer, int co, object instruction)
		{
			yield return instruction;
			if (state.IsClosed) yield break;
			resumer.BeginPCall();
			state.lua.RawGetInteger(LuaBaseRef.Registry, co);
			state.lua.Unref(LuaRegistry.Index, co);
			try { resumer.PCall(); }
			catch (LuaException e) { Debug.LogError(e.Message); }
			resumer.EndPCall();
		}
	}
}
