/*
 * Binds the ZUIFrameAnimation component to Lua as a class derived from ZUIImage. Register lists
 * the methods, two metamethods and the properties. Each callback reads its arguments from the Lua
 * stack, calls the instance and pushes any result, returning how many values it pushed. Any
 * parameter typed as a delegate accepts either a Lua function, which DelegateFactory wraps, or a
 * value already holding a C# delegate. C# exceptions are caught and handed to toluaL_exception so
 * they surface as Lua errors.
 */
using System;
using LuaInterface;
using UnityEngine;

public class ZUIFrameAnimationWrap
{
	public static void Register(LuaState L)
	{
		// ZUIImage is given as the base type, so the Lua class inherits from ZUIImage's binding.
		L.BeginClass(typeof(ZUIFrameAnimation), typeof(ZUIImage));
		L.RegFunction("Initialize", Initialize);
		L.RegFunction("StartAnimationOnce", StartAnimationOnce);
		L.RegFunction("StartAnimationWithLoop", StartAnimationWithLoop);
		L.RegFunction("ResumeAnimation", ResumeAnimation);
		L.RegFunction("StopAnimation", StopAnimation);
		L.RegFunction("PauseAnimation", PauseAnimation);
		L.RegFunction("AddFrameCallBack", AddFrameCallBack);
		L.RegFunction("RemoveFrameCallBack", RemoveFrameCallBack);
		// Lua's == on two of these objects runs op_Equality through the __eq metamethod.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", Lua_ToString);
		// Only SetImgeFunc and SpriteGetter get setters. The properties after them pass null and
		// are read-only from Lua.
		L.RegVar("SetImgeFunc", get_SetImgeFunc, set_SetImgeFunc);
		L.RegVar("SpriteGetter", get_SpriteGetter, set_SpriteGetter);
		L.RegVar("FrameRate", get_FrameRate, null);
		L.RegVar("IsRuning", get_IsRuning, null);
		L.RegVar("CurrentFameIndex", get_CurrentFameIndex, null);
		L.RegVar("FrameCount", get_FrameCount, null);
		L.RegVar("Loop", get_Loop, null);
		L.RegVar("BounceLoop", get_BounceLoop, null);
		L.EndClass();
	}

	/// <summary>
	/// The overload is chosen by argument count and then by argument types. Slot 1 is the instance
	/// itself, so a colon call such as anim:Initialize(sprites, 0.1, true, false, true) has a count
	/// of 6.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Initialize(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// The 6-argument form takes a Sprite array, a float and three booleans.
			if (count == 6 && TypeChecker.CheckTypes(L, 1, typeof(ZUIFrameAnimation), typeof(Sprite[]), typeof(float), typeof(bool), typeof(bool), typeof(bool)))
			{
				ZUIFrameAnimation obj = (ZUIFrameAnimation)ToLua.ToObject(L, 1);
				Sprite[] arg0 = ToLua.CheckObjectArray<Sprite>(L, 2);
				float arg1 = (float)LuaDLL.lua_tonumber(L, 3);
				bool arg2 = LuaDLL.lua_toboolean(L, 4);
				bool arg3 = LuaDLL.lua_toboolean(L, 5);
				bool arg4 = LuaDLL.lua_toboolean(L, 6);
				obj.Initialize(arg0, arg1, arg2, arg3, arg4);
				return 0;
			}
			else if (count == 8 && TypeChecker.CheckTypes(L, 1, typeof(ZUIFrameAnimation), typeof(string[]), typeof(string), typeof(Func<string, string, Sprite>), typeof(float), typeof(bool), typeof(bool), typeof(bool)))
			{
				ZUIFrameAnimation obj = (ZUIFrameAnimation)ToLua.ToObject(L, 1);
				string[] arg0 = ToLua.CheckStringArray(L, 2);
				string arg1 = ToLua.ToString(L, 3);
				Func<string, string, Sprite> arg2 = null;
				LuaTypes funcType3 = LuaDLL.lua_type(L, 4);

				// When slot 4 is not a Lua function, it is cast directly as an existing delegate
				// object, without the type-checked conversion that CheckObject does.
				if (funcType3 != LuaTypes.LUA_TFUNCTION)
				{
					arg2 = (Func<string, string, Sprite>)ToLua.ToObject(L, 4);
				}
				else
				{
					// The Lua function is wrapped in a C# delegate so ZUIFrameAnimation can call
					// back into Lua with (string, string) and get a Sprite back.
					LuaFunction func = ToLua.ToLuaFunction(L, 4);
					arg2 = DelegateFactory.CreateDelegate(typeof(Func<string, string, Sprite>), func) as Func<string, string, Sprite>;
				}

				float arg3 = (float)LuaDLL.lua_tonumber(L, 5);
				bool arg4 = LuaDLL.lua_toboolean(L, 6);
				bool arg5 = LuaDLL.lua_toboolean(L, 7);
				bool arg6 = LuaDLL.lua_toboolean(L, 8);
				obj.Initialize(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
				return 0;
			}
			else if (count == 8 && TypeChecker.CheckTypes(L, 1, typeof(ZUIFrameAnimation), typeof(string[]), typeof(string), typeof(Action<ZUIImage, string, string>), typeof(float), typeof(bool), typeof(bool), typeof(bool)))
			{
				ZUIFrameAnimation obj = (ZUIFrameAnimation)ToLua.ToObject(L, 1);
				string[] arg0 = ToLua.CheckStringArray(L, 2);
				string arg1 = ToLua.ToString(L, 3);
				Action<ZUIImage, string, string> arg2 = null;
				LuaTypes funcType3 = LuaDLL.lua_type(L, 4);

				if (funcType3 != LuaTypes.LUA_TFUNCTION)
				{
					arg2 = (Action<ZUIImage, string, string>)ToLua.ToObject(L, 4);
				}
				else
				{
					LuaFunction func = ToLua.ToLuaFunction(L, 4);
					arg2 = DelegateFactory.CreateDelegate(typeof(Action<ZUIImage, string, string>), func) as Action<ZUIImage, string, string>;
				}

				float arg3 = (float)LuaDLL.lua_tonumber(L, 5);
				bool arg4 = LuaDLL.lua_toboolean(L, 6);
				bool arg5 = LuaDLL.lua_toboolean(L, 7);
				bool arg6 = LuaDLL.lua_toboolean(L, 8);
				obj.Initialize(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
				return 0;
			}
			else
			{
				// No overload matched the count and types, so a Lua error naming the method is
				// raised.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: ZUIFrameAnimation.Initialize");
			}
		}
		catch(Exception e)
		{
			// Exceptions from conversion or from Initialize become Lua errors instead of
			// propagating out of this callback.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartAnimationOnce(IntPtr L)
	{
		try
		{
			// Needs exactly two stack values: the instance and a frame index.
			ToLua.CheckArgsCount(L, 2);
			ZUIFrameAnimation obj = (ZUIFrameAnimation)ToLua.CheckObject(L, 1, typeof(ZUIFrameAnimation));
			// luaL_checknumber raises a Lua error for a non-numeric value. A fractional index is
			// truncated, so 3.9 becomes 3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.StartAnimationOnce(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartAnimationWithLoop(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			ZUIFrameAnimation obj = (ZUIFrameAnimation)ToLua.CheckObject(L, 1, typeof(ZUIFrameAnimation));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			// luaL_checkboolean rejects a non-boolean third argument.
			bool arg1 = LuaDLL.luaL_checkboolean(L, 3);
			obj.StartAnimationWithLoop(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResumeAnimation(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ZUIFrameAnimation obj = (ZUIFrameAnimation)ToLua.CheckObject(L, 1, typeof(ZUIFrameAnimation));
			obj.ResumeAnimation();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopAnimation(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ZUIFrameAnimation obj = (ZUIFrameAnimation)ToLua.CheckObject(L, 1, typeof(ZUIFrameAnimation));
			obj.StopAnimation();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PauseAnimation(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ZUIFrameAnimation obj = (ZUIFrameAnimation)ToLua.CheckObject(L, 1, typeof(ZUIFrameAnimation));
			obj.PauseAnimation();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddFrameCallBack(IntPtr L)
	{
		try
		{
			// Needs three stack values: the instance, a frame index and the callback to attach to
			// that frame.
			ToLua.CheckArgsCount(L, 3);
			ZUIFrameAnimation obj = (ZUIFrameAnimation)ToLua.CheckObject(L, 1, typeof(ZUIFrameAnimation));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			Action arg1 = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				 // A non-function callback goes through CheckObject with typeof(Action), which
				 // checks the value against the Action type.
				 arg1 = (Action)ToLua.CheckObject(L, 3, typeof(Action));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 3);
				arg1 = DelegateFactory.CreateDelegate(typeof(Action), func) as Action;
			}

			obj.AddFrameCallBack(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveFrameCallBack(IntPtr L)
	{
		try
		{
			// Builds the frame index and Action the same way as AddFrameCallBack, so removal
			// receives its argument in the same form as addition.
			ToLua.CheckArgsCount(L, 3);
			ZUIFrameAnimation obj = (ZUIFrameAnimation)ToLua.CheckObject(L, 1, typeof(ZUIFrameAnimation));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			Action arg1 = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (Action)ToLua.CheckObject(L, 3, typeof(Action));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 3);
				arg1 = DelegateFactory.CreateDelegate(typeof(Action), func) as Action;
			}

			obj.RemoveFrameCallBack(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Both sides are cast to UnityEngine.Object so Unity's overloaded == is used. Under
			// it, a destroyed object compares equal to null.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// Serves as the __tostring metamethod. It pushes ToString() of the wrapped object, or nil
		// when there is none, and has no try block, unlike the other callbacks.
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

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SetImgeFunc(IntPtr L)
	{
		// obj is declared outside the try so the catch can tell a nil receiver, which gets the
		// "attempt to index ... on a nil value" message, apart from other failures.
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIFrameAnimation target = (ZUIFrameAnimation)obj;
			Action<ZUIImage,string,string> ret = target.SetImgeFunc;
			// The stored delegate is pushed back to Lua as an object, not as a Lua function.
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index SetImgeFunc on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpriteGetter(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIFrameAnimation target = (ZUIFrameAnimation)obj;
			Func<string,string,Sprite> ret = target.SpriteGetter;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index SpriteGetter on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FrameRate(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIFrameAnimation target = (ZUIFrameAnimation)obj;
			float ret = target.FrameRate;
			// The float FrameRate is pushed as a Lua number.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index FrameRate on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsRuning(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIFrameAnimation target = (ZUIFrameAnimation)obj;
			// The same pattern as FrameRate: read the property on the cast receiver and push it as
			// a Lua boolean.
			bool ret = target.IsRuning;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index IsRuning on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentFameIndex(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIFrameAnimation target = (ZUIFrameAnimation)obj;
			int ret = target.CurrentFameIndex;
			// Integer properties use lua_pushinteger, so Lua gets a whole number.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index CurrentFameIndex on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FrameCount(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIFrameAnimation target = (ZUIFrameAnimation)obj;
			int ret = target.FrameCount;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index FrameCount on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Loop(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIFrameAnimation target = (ZUIFrameAnimation)obj;
			bool ret = target.Loop;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Loop on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Follows the same getter pattern, returning 1 for the single pushed value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BounceLoop(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIFrameAnimation target = (ZUIFrameAnimation)obj;
			bool ret = target.BounceLoop;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index BounceLoop on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SetImgeFunc(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIFrameAnimation target = (ZUIFrameAnimation)obj;
			Action<ZUIImage,string,string> arg0 = null;
			// Slot 2 holds the value assigned from Lua. Slot 1 is the receiver.
			LuaTypes funcType1 = LuaDLL.lua_type(L, 2);

			if (funcType1 != LuaTypes.LUA_TFUNCTION)
			{
				 // A non-function value must pass CheckObject for Action<ZUIImage,string,string>,
				 // or a Lua error results.
				 arg0 = (Action<ZUIImage,string,string>)ToLua.CheckObject(L, 2, typeof(Action<ZUIImage,string,string>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(Action<ZUIImage,string,string>), func) as Action<ZUIImage,string,string>;
			}

			// The assignment replaces any previously stored callback. It is not added alongside
			// it.
			target.SetImgeFunc = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index SetImgeFunc on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SpriteGetter(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIFrameAnimation target = (ZUIFrameAnimation)obj;
			Func<string,string,Sprite> arg0 = null;
			LuaTypes funcType1 = LuaDLL.lua_type(L, 2);

			if (funcType1 != LuaTypes.LUA_TFUNCTION)
			{
				 // The same rule as set_SetImgeFunc, with Func<string,string,Sprite> as the
				 // required delegate type.
				 arg0 = (Func<string,string,Sprite>)ToLua.CheckObject(L, 2, typeof(Func<string,string,Sprite>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(Func<string,string,Sprite>), func) as Func<string,string,Sprite>;
			}

			// Replaces the sprite getter that Initialize's Func overload or an earlier assignment
			// stored.
			target.SpriteGetter = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index SpriteGetter on a nil value" : e.Message);
		}
	}
}
