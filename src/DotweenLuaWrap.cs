/// <summary>
/// Exposes a set of DOTween animation helpers from the static DotweenLua class to Lua scripts
/// through the ToLua binding layer. Register places every entry point in a Lua static library, and
/// each entry point reads its arguments from the Lua stack by 1-based index. It converts them to C#
/// types, forwards them to the matching DotweenLua method and pushes any result back. Argument
/// counts and types are checked before the call, and both a bad call and a C# exception become a
/// Lua error rather than escaping into native code. The class keeps no state of its own, so the
/// wrappers can be called in any order once Register has run.
/// </summary>
public class DotweenLuaWrap
{	
	/// <summary>
	/// Must run once on the LuaState before any script uses the DotweenLua table, since the
	/// functions only exist on the Lua side after registration.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Opens the library scope, so every RegFunction call up to EndStaticLibs lands in the Lua
		// table named here rather than in the global table.
		L.BeginStaticLibs("DotweenLua");
		// The string is the key Lua scripts call; here each key equals its C# wrapper's name, so
		// renaming one side alone breaks the Lua call.
		L.RegFunction("To", To);
		L.RegFunction("DOLocalMove", DOLocalMove);
		L.RegFunction("DOLocalMoveX", DOLocalMoveX);
		L.RegFunction("DOLocalMoveY", DOLocalMoveY);
		L.RegFunction("DOLocalMoveZ", DOLocalMoveZ);
		L.RegFunction("DOLocalRotate", DOLocalRotate);
		L.RegFunction("DOLocalRotateQuaternion", DOLocalRotateQuaternion);
		L.RegFunction("DOMove", DOMove);
		L.RegFunction("DOMoveEase", DOMoveEase);
		L.RegFunction("DOMoveX", DOMoveX);
		L.RegFunction("DOMoveY", DOMoveY);
		L.RegFunction("DOMoveZ", DOMoveZ);
		L.RegFunction("DORotate", DORotate);
		L.RegFunction("DORotateQuaternion", DORotateQuaternion);
		L.RegFunction("DOScale", DOScale);
		L.RegFunction("DOScaleX", DOScaleX);
		L.RegFunction("DOScaleY", DOScaleY);
		L.RegFunction("DOScaleZ", DOScaleZ);
		L.RegFunction("DOAlpha", DOAlpha);
		L.RegFunction("DOFade", DOFade);
		L.RegFunction("Kill", Kill);
		L.RegFunction("KillAll", KillAll);
		// Closes the scope opened by BeginStaticLibs; registering a function after this line would
		// place it outside the DotweenLua table.
		L.EndStaticLibs();
	}

	/// <summary>
	/// Marks the static method as a native callback, which AOT targets need so the Lua runtime can
	/// call back into it through a function pointer.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int To(System.IntPtr L)
	{
		try
		{
			// The number of values on the Lua stack equals the number of arguments the script
			// passed, and an explicit trailing nil still counts.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Overloads are tried in order, Vector3 form first. A call such as To(0, 1, 0.5, ease,
			// f, g, nil) has count 7 but numbers in slots 1 and 2, so this test fails and the
			// float branch below handles it.
			if (count == 7 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.Vector3), typeof(UnityEngine.Vector3), typeof(System.Single), typeof(DG.Tweening.Ease), typeof(LuaInterface.LuaFunction), typeof(LuaInterface.LuaFunction), typeof(System.Object)))
			{
				UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 1);
				UnityEngine.Vector3 arg1 = LuaInterface.ToLua.ToVector3(L, 2);
				System.Single arg2 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				// ToObject is used without a type check because CheckTypes has already verified
				// slot 4, so the cast can rely on that match.
				DG.Tweening.Ease arg3 = (DG.Tweening.Ease)LuaInterface.ToLua.ToObject(L, 4);
				// Slots 5 and 6 are read the same way; the type check above has already passed for
				// both, so no further check is made here.
				LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.ToLuaFunction(L, 5);
				LuaInterface.LuaFunction arg5 = LuaInterface.ToLua.ToLuaFunction(L, 6);
				// ToVarObject turns whatever Lua value sits in the last slot into a plain object
				// and passes it through unchanged in meaning to DotweenLua.To.
				System.Object arg6 = LuaInterface.ToLua.ToVarObject(L, 7);
				DotweenLua.To(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
				// Returning 0 tells Lua that no values were pushed, so the script's call yields
				// nothing even though a tween may have been started.
				return 0;
			}
			else if (count == 7 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Single), typeof(System.Single), typeof(System.Single), typeof(DG.Tweening.Ease), typeof(LuaInterface.LuaFunction), typeof(LuaInterface.LuaFunction), typeof(System.Object)))
			{
				// The float overload mirrors the Vector3 one slot for slot; only the first two
				// values are read as numbers instead of vectors.
				System.Single arg0 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 1);
				System.Single arg1 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				System.Single arg2 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				DG.Tweening.Ease arg3 = (DG.Tweening.Ease)LuaInterface.ToLua.ToObject(L, 4);
				LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.ToLuaFunction(L, 5);
				LuaInterface.LuaFunction arg5 = LuaInterface.ToLua.ToLuaFunction(L, 6);
				System.Object arg6 = LuaInterface.ToLua.ToVarObject(L, 7);
				DotweenLua.To(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
				return 0;
			}
			else
			{
				// Reached when the count is not 7 or neither type pattern matches; it raises a Lua
				// error naming the method instead of guessing an overload.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: DotweenLua.To");
			}
		}
		catch(System.Exception e)
		{
			// Any C# exception from argument reading or from DotweenLua is turned into a Lua error
			// here, because an exception must not unwind through the native Lua caller.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOLocalMove(System.IntPtr L)
	{
		try
		{
			// Rejects any call that does not pass exactly six values, so callers must fill every
			// slot, even those they do not need, with a value or nil.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			// Slot 1 must hold a Transform; CheckUnityObject raises a Lua error when the value has
			// another type.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			UnityEngine.Vector3 arg1 = LuaInterface.ToLua.ToVector3(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			// luaL_checkboolean raises an error for a non-boolean instead of applying Lua
			// truthiness, so a number in slot 4 fails the call.
			System.Boolean arg3 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			// Slot 5 is checked as a Lua function before the call, so a value of the wrong type
			// fails the call before any tween is created.
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			System.Object arg5 = LuaInterface.ToLua.ToVarObject(L, 6);
			DG.Tweening.Tweener o = DotweenLua.DOLocalMove(arg0, arg1, arg2, arg3, arg4, arg5);
			// The Tweener is pushed as userdata, so the script gets a handle it can pass back
			// later, for example to Kill.
			LuaInterface.ToLua.PushObject(L, o);
			// Returning 1 tells Lua that one value, the Tweener pushed above, is the call's
			// result.
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOLocalMoveX(System.IntPtr L)
	{
		try
		{
			// The axis variants share DOLocalMove's shape except that slot 2 is a single number
			// for one axis instead of a Vector3.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Boolean arg3 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			System.Object arg5 = LuaInterface.ToLua.ToVarObject(L, 6);
			DG.Tweening.Tweener o = DotweenLua.DOLocalMoveX(arg0, arg1, arg2, arg3, arg4, arg5);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOLocalMoveY(System.IntPtr L)
	{
		try
		{
			// Same six-slot layout as DOLocalMoveX; only the DotweenLua method called at the end
			// differs.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Boolean arg3 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			System.Object arg5 = LuaInterface.ToLua.ToVarObject(L, 6);
			DG.Tweening.Tweener o = DotweenLua.DOLocalMoveY(arg0, arg1, arg2, arg3, arg4, arg5);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOLocalMoveZ(System.IntPtr L)
	{
		try
		{
			// Same six-slot layout as DOLocalMoveX, forwarding to the Z-axis method.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Boolean arg3 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			System.Object arg5 = LuaInterface.ToLua.ToVarObject(L, 6);
			DG.Tweening.Tweener o = DotweenLua.DOLocalMoveZ(arg0, arg1, arg2, arg3, arg4, arg5);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOLocalRotate(System.IntPtr L)
	{
		try
		{
			// Six slots, as in DOLocalMove, but slot 4 holds a RotateMode instead of a boolean.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			UnityEngine.Vector3 arg1 = LuaInterface.ToLua.ToVector3(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			// CheckObject verifies the slot holds a RotateMode before the unboxing cast, so a
			// wrong value becomes a Lua error rather than an invalid cast.
			DG.Tweening.RotateMode arg3 = (DG.Tweening.RotateMode)LuaInterface.ToLua.CheckObject(L, 4, typeof(DG.Tweening.RotateMode));
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			System.Object arg5 = LuaInterface.ToLua.ToVarObject(L, 6);
			DG.Tweening.Tweener o = DotweenLua.DOLocalRotate(arg0, arg1, arg2, arg3, arg4, arg5);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOLocalRotateQuaternion(System.IntPtr L)
	{
		try
		{
			// The quaternion forms take five values because they have no mode or boolean slot; the
			// callback moves up to slot 4.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			// Slot 2 is read as a Quaternion, so scripts pass a rotation value here, not Euler
			// angles as in DOLocalRotate.
			UnityEngine.Quaternion arg1 = LuaInterface.ToLua.ToQuaternion(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			LuaInterface.LuaFunction arg3 = LuaInterface.ToLua.CheckLuaFunction(L, 4);
			System.Object arg4 = LuaInterface.ToLua.ToVarObject(L, 5);
			DG.Tweening.Tweener o = DotweenLua.DOLocalRotateQuaternion(arg0, arg1, arg2, arg3, arg4);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOMove(System.IntPtr L)
	{
		try
		{
			// Same six-slot layout as DOLocalMove, forwarding to the world-space DOMove.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			UnityEngine.Vector3 arg1 = LuaInterface.ToLua.ToVector3(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Boolean arg3 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			System.Object arg5 = LuaInterface.ToLua.ToVarObject(L, 6);
			DG.Tweening.Tweener o = DotweenLua.DOMove(arg0, arg1, arg2, arg3, arg4, arg5);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOMoveEase(System.IntPtr L)
	{
		try
		{
			// Seven values are required. The ease sits in slot 4 and the boolean moves to slot 5,
			// so argument order differs from DOMove by one position after the duration.
			LuaInterface.ToLua.CheckArgsCount(L, 7);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			UnityEngine.Vector3 arg1 = LuaInterface.ToLua.ToVector3(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			// The Ease is type-checked the same way as RotateMode, so passing a plain number in
			// slot 4 fails with a Lua error.
			DG.Tweening.Ease arg3 = (DG.Tweening.Ease)LuaInterface.ToLua.CheckObject(L, 4, typeof(DG.Tweening.Ease));
			System.Boolean arg4 = LuaInterface.LuaDLL.luaL_checkboolean(L, 5);
			LuaInterface.LuaFunction arg5 = LuaInterface.ToLua.CheckLuaFunction(L, 6);
			System.Object arg6 = LuaInterface.ToLua.ToVarObject(L, 7);
			DG.Tweening.Tweener o = DotweenLua.DOMoveEase(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOMoveX(System.IntPtr L)
	{
		try
		{
			// DOMoveX, DOMoveY and DOMoveZ repeat the DOLocalMoveX layout and call the world-space
			// methods.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Boolean arg3 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			System.Object arg5 = LuaInterface.ToLua.ToVarObject(L, 6);
			DG.Tweening.Tweener o = DotweenLua.DOMoveX(arg0, arg1, arg2, arg3, arg4, arg5);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOMoveY(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Boolean arg3 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			System.Object arg5 = LuaInterface.ToLua.ToVarObject(L, 6);
			DG.Tweening.Tweener o = DotweenLua.DOMoveY(arg0, arg1, arg2, arg3, arg4, arg5);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOMoveZ(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Boolean arg3 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			System.Object arg5 = LuaInterface.ToLua.ToVarObject(L, 6);
			DG.Tweening.Tweener o = DotweenLua.DOMoveZ(arg0, arg1, arg2, arg3, arg4, arg5);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DORotate(System.IntPtr L)
	{
		try
		{
			// Same layout as DOLocalRotate, with a RotateMode in slot 4, but it calls the
			// world-space DORotate.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			UnityEngine.Vector3 arg1 = LuaInterface.ToLua.ToVector3(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			DG.Tweening.RotateMode arg3 = (DG.Tweening.RotateMode)LuaInterface.ToLua.CheckObject(L, 4, typeof(DG.Tweening.RotateMode));
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			System.Object arg5 = LuaInterface.ToLua.ToVarObject(L, 6);
			DG.Tweening.Tweener o = DotweenLua.DORotate(arg0, arg1, arg2, arg3, arg4, arg5);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DORotateQuaternion(System.IntPtr L)
	{
		try
		{
			// Five values, matching DOLocalRotateQuaternion, forwarded to the world-space method.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			UnityEngine.Quaternion arg1 = LuaInterface.ToLua.ToQuaternion(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			LuaInterface.LuaFunction arg3 = LuaInterface.ToLua.CheckLuaFunction(L, 4);
			System.Object arg4 = LuaInterface.ToLua.ToVarObject(L, 5);
			DG.Tweening.Tweener o = DotweenLua.DORotateQuaternion(arg0, arg1, arg2, arg3, arg4);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOScale(System.IntPtr L)
	{
		try
		{
			// DOScale resolves its overload at runtime like To, since both forms take five values
			// and differ only in slot 2.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// A Vector3 in slot 2 selects the per-axis scale form; this pattern is tested first,
			// so a value matching both would take this branch.
			if (count == 5 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(UnityEngine.Vector3), typeof(System.Single), typeof(LuaInterface.LuaFunction), typeof(System.Object)))
			{
				// ToObject is used because CheckTypes has already confirmed slot 1 is a Transform,
				// making a second check redundant.
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				UnityEngine.Vector3 arg1 = LuaInterface.ToLua.ToVector3(L, 2);
				System.Single arg2 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				LuaInterface.LuaFunction arg3 = LuaInterface.ToLua.ToLuaFunction(L, 4);
				System.Object arg4 = LuaInterface.ToLua.ToVarObject(L, 5);
				DG.Tweening.Tweener o = DotweenLua.DOScale(arg0,arg1,arg2,arg3,arg4);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 5 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(System.Single), typeof(System.Single), typeof(LuaInterface.LuaFunction), typeof(System.Object)))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
				System.Single arg1 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				System.Single arg2 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				LuaInterface.LuaFunction arg3 = LuaInterface.ToLua.ToLuaFunction(L, 4);
				System.Object arg4 = LuaInterface.ToLua.ToVarObject(L, 5);
				DG.Tweening.Tweener o = DotweenLua.DOScale(arg0,arg1,arg2,arg3,arg4);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				// Raised when the count is not 5 or slot 2 is neither a Vector3 nor a number; no
				// default overload is tried.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: DotweenLua.DOScale");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOScaleX(System.IntPtr L)
	{
		try
		{
			// Scale axis variants take five values: Transform, target number, duration, callback
			// and the pass-through object.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			LuaInterface.LuaFunction arg3 = LuaInterface.ToLua.CheckLuaFunction(L, 4);
			System.Object arg4 = LuaInterface.ToLua.ToVarObject(L, 5);
			DG.Tweening.Tweener o = DotweenLua.DOScaleX(arg0, arg1, arg2, arg3, arg4);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOScaleY(System.IntPtr L)
	{
		try
		{
			// Same five-slot layout as DOScaleX, forwarding to DOScaleY.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			LuaInterface.LuaFunction arg3 = LuaInterface.ToLua.CheckLuaFunction(L, 4);
			System.Object arg4 = LuaInterface.ToLua.ToVarObject(L, 5);
			DG.Tweening.Tweener o = DotweenLua.DOScaleY(arg0, arg1, arg2, arg3, arg4);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOScaleZ(System.IntPtr L)
	{
		try
		{
			// Same five-slot layout as DOScaleX, forwarding to DOScaleZ.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			LuaInterface.LuaFunction arg3 = LuaInterface.ToLua.CheckLuaFunction(L, 4);
			System.Object arg4 = LuaInterface.ToLua.ToVarObject(L, 5);
			DG.Tweening.Tweener o = DotweenLua.DOScaleZ(arg0, arg1, arg2, arg3, arg4);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOAlpha(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			// DOAlpha and DOFade take a GameObject in slot 1 rather than a Transform, so passing a
			// Transform here raises a Lua error.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			LuaInterface.LuaFunction arg3 = LuaInterface.ToLua.CheckLuaFunction(L, 4);
			System.Object arg4 = LuaInterface.ToLua.ToVarObject(L, 5);
			// DotweenLua.DOAlpha's result, if any, is not pushed, so Lua gets no handle and cannot
			// target this tween by Tweener value.
			DotweenLua.DOAlpha(arg0, arg1, arg2, arg3, arg4);
			// Returning 0 means the script's call yields no value.
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DOFade(System.IntPtr L)
	{
		try
		{
			// Six values with three numbers in slots 2 to 4 before the callback; DOFade returns
			// its Tweener, unlike DOAlpha.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Single arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			System.Object arg5 = LuaInterface.ToLua.ToVarObject(L, 6);
			DG.Tweening.Tweener o = DotweenLua.DOFade(arg0, arg1, arg2, arg3, arg4, arg5);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Kill(System.IntPtr L)
	{
		try
		{
			// Kill takes exactly two values: any Lua value as the target and a strict boolean.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// The target is read without a type check, so any Lua value, including a Tweener
			// handle returned by the wrappers above, reaches DotweenLua.Kill.
			System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
			System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			// The integer comes straight from DotweenLua.Kill and is returned to Lua unchanged.
			int o = DotweenLua.Kill(arg0, arg1);
			// Pushed as a Lua integer so the script receives a number as the single result.
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int KillAll(System.IntPtr L)
	{
		try
		{
			// KillAll takes only the boolean, and calling it with no argument or with extra ones
			// fails the count check.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			// As with Kill, the integer is produced by DotweenLua and forwarded to Lua without
			// change.
			int o = DotweenLua.KillAll(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			// Same error path as every wrapper: the exception is reported as a Lua error and its
			// return value is handed back to the runtime.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
