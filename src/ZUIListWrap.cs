/*
 * Exposes the ZUIList component to Lua through the tolua runtime. Register declares the class with
 * MonoBehaviour as its base and binds each Lua-visible method name and property to one of the
 * static callbacks below. Every callback receives the raw Lua state and reads its arguments from
 * the stack, with the list instance at index 1 because Lua's colon call passes it first. It then
 * calls the matching ZUIList member, pushes any result, and returns how many values it pushed.
 * Methods either validate their arguments through the Check helpers or pick an overload from the
 * argument count and types. Property accessors instead let their catch block turn a nil or
 * wrong-typed instance into a Lua error.
 */
using System;
using DG.Tweening;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Holds no state. Every member is static so it can be handed to the native Lua side as a plain
/// function pointer.
/// </summary>
public class ZUIListWrap
{
	/// <summary>
	/// All RegFunction and RegVar calls must stay between BeginClass and EndClass so they attach to
	/// the ZUIList class table. The quoted strings are the names Lua scripts use, so renaming one
	/// changes the Lua API without touching the C# member it calls.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Naming MonoBehaviour as the base links this class to the base's Lua registration, so
		// members not listed here are looked up there.
		L.BeginClass(typeof(ZUIList), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("ToggleMaskAndScroll", new LuaCSFunction(ToggleMaskAndScroll));
		L.RegFunction("Reposition", new LuaCSFunction(Reposition));
		L.RegFunction("RefreshView", new LuaCSFunction(RefreshView));
		L.RegFunction("RefreshViewForLua", new LuaCSFunction(RefreshViewForLua));
		L.RegFunction("GetCurrentIndex", new LuaCSFunction(GetCurrentIndex));
		L.RegFunction("GetLastVisibleIndex", new LuaCSFunction(GetLastVisibleIndex));
		L.RegFunction("GetIndexOffset", new LuaCSFunction(GetIndexOffset));
		L.RegFunction("GetCurrentOffset", new LuaCSFunction(GetCurrentOffset));
		L.RegFunction("GotoIndex", new LuaCSFunction(GotoIndex));
		L.RegFunction("GotoItem", new LuaCSFunction(GotoItem));
		L.RegFunction("GotoOffset", new LuaCSFunction(GotoOffset));
		L.RegFunction("TweenToIdx", new LuaCSFunction(TweenToIdx));
		L.RegFunction("TweenToOffset", new LuaCSFunction(TweenToOffset));
		L.RegFunction("StopMovement", new LuaCSFunction(StopMovement));
		L.RegFunction("Reset", new LuaCSFunction(Reset));
		L.RegFunction("SetCellParam", new LuaCSFunction(SetCellParam));
		L.RegFunction("AddCells", new LuaCSFunction(AddCells));
		L.RegFunction("AddCell", new LuaCSFunction(AddCell));
		L.RegFunction("RemoveCells", new LuaCSFunction(RemoveCells));
		L.RegFunction("RemoveCellAt", new LuaCSFunction(RemoveCellAt));
		L.RegFunction("AddCellAt", new LuaCSFunction(AddCellAt));
		L.RegFunction("RemoveCell", new LuaCSFunction(RemoveCell));
		L.RegFunction("SetCellSize", new LuaCSFunction(SetCellSize));
		L.RegFunction("GetViews", new LuaCSFunction(GetViews));
		L.RegFunction("GetCellLength", new LuaCSFunction(GetCellLength));
		L.RegFunction("GetView", new LuaCSFunction(GetView));
		// __eq and __tostring are Lua metamethods. They run when Lua compares two ZUIList values
		// with == and when it calls tostring on one.
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		// Each RegVar pairs a getter and a setter under one Lua field name. Reading list.deriction
		// runs get_deriction, and assigning to it runs set_deriction.
		L.RegVar("deriction", new LuaCSFunction(get_deriction), new LuaCSFunction(set_deriction));
		L.RegVar("alignment", new LuaCSFunction(get_alignment), new LuaCSFunction(set_alignment));
		L.RegVar("CellSpaceX", new LuaCSFunction(get_CellSpaceX), new LuaCSFunction(set_CellSpaceX));
		L.RegVar("CellSpaceY", new LuaCSFunction(get_CellSpaceY), new LuaCSFunction(set_CellSpaceY));
		L.RegVar("BeginOffset", new LuaCSFunction(get_BeginOffset), new LuaCSFunction(set_BeginOffset));
		L.RegVar("EndOffset", new LuaCSFunction(get_EndOffset), new LuaCSFunction(set_EndOffset));
		L.RegVar("QueueNum", new LuaCSFunction(get_QueueNum), new LuaCSFunction(set_QueueNum));
		L.RegVar("RefreshSensitivity", new LuaCSFunction(get_RefreshSensitivity), new LuaCSFunction(set_RefreshSensitivity));
		L.RegVar("ShowMaskGraphic", new LuaCSFunction(get_ShowMaskGraphic), new LuaCSFunction(set_ShowMaskGraphic));
		L.RegVar("UseTemplate", new LuaCSFunction(get_UseTemplate), new LuaCSFunction(set_UseTemplate));
		L.RegVar("RecycleCells", new LuaCSFunction(get_RecycleCells), new LuaCSFunction(set_RecycleCells));
		L.RegVar("SmallContentScrollAble", new LuaCSFunction(get_SmallContentScrollAble), new LuaCSFunction(set_SmallContentScrollAble));
		L.RegVar("FrameDealNum", new LuaCSFunction(get_FrameDealNum), new LuaCSFunction(set_FrameDealNum));
		L.RegVar("MaxSize", new LuaCSFunction(get_MaxSize), new LuaCSFunction(set_MaxSize));
		L.RegVar("PlacePositiveOrder", new LuaCSFunction(get_PlacePositiveOrder), new LuaCSFunction(set_PlacePositiveOrder));
		// ChildRoot is registered with a null setter, which makes it read-only from Lua.
		L.RegVar("ChildRoot", new LuaCSFunction(get_ChildRoot), null);
		L.EndClass();
	}

	/// <summary>
	/// This attribute marks the method as a native callback. Ahead-of-time compiled platforms need
	/// it for every static method passed to Lua as a C function.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToggleMaskAndScroll(IntPtr L)
	{
		int result;
		try
		{
			// Requires exactly three stack values: the list as self plus two booleans. Any other
			// count raises a Lua error before the list is touched.
			ToLua.CheckArgsCount(L, 3);
			ZUIList zUIList = (ZUIList)ToLua.CheckObject(L, 1, typeof(ZUIList));
			// luaL_checkboolean demands an actual boolean rather than applying Lua truthiness, so
			// passing nil or a number here is an error.
			bool value = LuaDLL.luaL_checkboolean(L, 2);
			bool value2 = LuaDLL.luaL_checkboolean(L, 3);
			zUIList.ToggleMaskAndScroll(value, value2);
			// The result is the count of values pushed back to Lua. This call returns nothing, so
			// the count is zero.
			result = 0;
		}
		catch (Exception e)
		{
			// Any exception thrown during argument conversion or by the list itself is turned into
			// a Lua error for the calling script instead of escaping into native code.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Reposition(IntPtr L)
	{
		int result;
		try
		{
			// Picks an overload from the argument count. One value calls Reposition(). Two values
			// whose second is a boolean call Reposition(bool). Anything else, such as a number as
			// the second argument, falls through to the error branch.
			int num = LuaDLL.lua_gettop(L);
			if (num == 1 && TypeChecker.CheckTypes(L, 1, typeof(ZUIList)))
			{
				ZUIList zUIList = (ZUIList)ToLua.ToObject(L, 1);
				zUIList.Reposition();
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(ZUIList), typeof(bool)))
			{
				ZUIList zUIList2 = (ZUIList)ToLua.ToObject(L, 1);
				// lua_toboolean needs no stricter check here because CheckTypes has already
				// confirmed that slot 2 holds a boolean.
				bool refreshView = LuaDLL.lua_toboolean(L, 2);
				zUIList2.Reposition(refreshView);
				result = 0;
			}
			else
			{
				// Raises a Lua error naming the method when neither overload's shape matches the
				// arguments.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ZUIList.Reposition");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RefreshView(IntPtr L)
	{
		int result;
		try
		{
			// Accepts three shapes: no extra argument, an index, or a comparator. The int test
			// runs before the delegate test, so a numeric second argument always reaches
			// RefreshView(int). For example, list:RefreshView(4) takes the index branch, while
			// list:RefreshView(function(args) ... end) takes the comparator branch.
			int num = LuaDLL.lua_gettop(L);
			if (num == 1 && TypeChecker.CheckTypes(L, 1, typeof(ZUIList)))
			{
				ZUIList zUIList = (ZUIList)ToLua.ToObject(L, 1);
				zUIList.RefreshView();
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(ZUIList), typeof(int)))
			{
				ZUIList zUIList2 = (ZUIList)ToLua.ToObject(L, 1);
				// Lua numbers are doubles, and the cast truncates toward zero. So 2.9 becomes
				// index 2 and -0.5 becomes index 0.
				int index = (int)LuaDLL.lua_tonumber(L, 2);
				zUIList2.RefreshView(index);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(ZUIList), typeof(Func<object[], bool>)))
			{
				ZUIList zUIList3 = (ZUIList)ToLua.ToObject(L, 1);
				Func<object[], bool> comparator = null;
				// A comparator may arrive either as a C# delegate already pushed as userdata or as
				// a plain Lua function. Only the Lua function needs wrapping.
				LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
				if (luaTypes != LuaTypes.LUA_TFUNCTION)
				{
					comparator = (Func<object[], bool>)ToLua.ToObject(L, 2);
				}
				else
				{
					LuaFunction func = ToLua.ToLuaFunction(L, 2);
					// DelegateFactory wraps the Lua function in a Func<object[], bool>, so ZUIList
					// can call it like any C# delegate with an object array and get a boolean
					// back.
					comparator = (DelegateFactory.CreateDelegate(typeof(Func<object[], bool>), func) as Func<object[], bool>);
				}
				zUIList3.RefreshView(comparator);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ZUIList.RefreshView");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RefreshViewForLua(IntPtr L)
	{
		int result;
		try
		{
			// Unlike RefreshView, the comparator is handed to the list as a raw LuaFunction with
			// no delegate wrapping. CheckLuaFunction rejects anything that is not a Lua function.
			ToLua.CheckArgsCount(L, 2);
			ZUIList zUIList = (ZUIList)ToLua.CheckObject(L, 1, typeof(ZUIList));
			LuaFunction comparator = ToLua.CheckLuaFunction(L, 2);
			zUIList.RefreshViewForLua(comparator);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCurrentIndex(IntPtr L)
	{
		int result;
		try
		{
			// Takes only self. The index comes back as a Lua integer, and the result count is 1.
			ToLua.CheckArgsCount(L, 1);
			ZUIList zUIList = (ZUIList)ToLua.CheckObject(L, 1, typeof(ZUIList));
			int currentIndex = zUIList.GetCurrentIndex();
			LuaDLL.lua_pushinteger(L, currentIndex);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLastVisibleIndex(IntPtr L)
	{
		int result;
		try
		{
			// Same shape as GetCurrentIndex: self only, one integer result.
			ToLua.CheckArgsCount(L, 1);
			ZUIList zUIList = (ZUIList)ToLua.CheckObject(L, 1, typeof(ZUIList));
			int lastVisibleIndex = zUIList.GetLastVisibleIndex();
			LuaDLL.lua_pushinteger(L, lastVisibleIndex);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetIndexOffset(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIList zUIList = (ZUIList)ToLua.CheckObject(L, 1, typeof(ZUIList));
			// The index is truncated to int before the lookup. The float offset that comes back is
			// widened to a Lua number when pushed.
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			float indexOffset = zUIList.GetIndexOffset(index);
			LuaDLL.lua_pushnumber(L, indexOffset);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCurrentOffset(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Takes only self and returns the current offset as a Lua number.
			ZUIList zUIList = (ZUIList)ToLua.CheckObject(L, 1, typeof(ZUIList));
			float currentOffset = zUIList.GetCurrentOffset();
			LuaDLL.lua_pushnumber(L, currentOffset);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GotoIndex(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIList zUIList = (ZUIList)ToLua.CheckObject(L, 1, typeof(ZUIList));
			// Truncation applies here too: list:GotoIndex(5.7) goes to index 5.
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			zUIList.GotoIndex(index);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GotoItem(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIList zUIList = (ZUIList)ToLua.CheckObject(L, 1, typeof(ZUIList));
			// Uses the same comparator handling as RefreshView. The difference is that a
			// non-function argument goes through CheckObject, so a value that is neither a Lua
			// function nor a delegate of this exact type raises an argument error instead of
			// reaching the list.
			Func<object[], bool> comparator = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				comparator = (Func<object[], bool>)ToLua.CheckObject(L, 2, typeof(Func<object[], bool>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				comparator = (DelegateFactory.CreateDelegate(typeof(Func<object[], bool>), func) as Func<object[], bool>);
			}
			zUIList.GotoItem(comparator);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GotoOffset(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIList zUIList = (ZUIList)ToLua.CheckObject(L, 1, typeof(ZUIList));
			// The Lua double is narrowed to float, which can lose precision for very large
			// offsets.
			float offset = (float)LuaDLL.luaL_checknumber(L, 2);
			zUIList.GotoOffset(offset);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TweenToIdx(IntPtr L)
	{
		int result;
		try
		{
			// Takes four values: self, a target index, a number passed on as float, and a DOTween
			// Ease value. The ease is read with CheckObject as an Ease object rather than with
			// luaL_checknumber.
			ToLua.CheckArgsCount(L, 4);
			ZUIList zUIList = (ZUIList)ToLua.CheckObject(L, 1, typeof(ZUIList));
			int idx = (int)LuaDLL.luaL_checknumber(L, 2);
			float num = (float)LuaDLL.luaL_checknumber(L, 3);
			Ease ease = (Ease)ToLua.CheckObject(L, 4, typeof(Ease));
			zUIList.TweenToIdx(idx, num, ease);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TweenToOffset(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			ZUIList zUIList = (ZUIList)ToLua.CheckObject(L, 1, typeof(ZUIList));
			// Follows the same four-argument shape as TweenToIdx, but the second argument is read
			// as a float position instead of an int index.
			float fromOffset = (float)LuaDLL.luaL_checknumber(L, 2);
			float num = (float)LuaDLL.luaL_checknumber(L, 3);
			Ease ease = (Ease)ToLua.CheckObject(L, 4, typeof(Ease));
			zUIList.TweenToOffset(fromOffset, num, ease);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StopMovement(IntPtr L)
	{
		int result;
		try
		{
			// Takes only self and returns nothing to Lua.
			ToLua.CheckArgsCount(L, 1);
			ZUIList zUIList = (ZUIList)ToLua.CheckObject(L, 1, typeof(ZUIList));
			zUIList.StopMovement();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Reset(IntPtr L)
	{
		int result;
		try
		{
			// Like StopMovement, this takes only self and returns nothing.
			ToLua.CheckArgsCount(L, 1);
			ZUIList zUIList = (ZUIList)ToLua.CheckObject(L, 1, typeof(ZUIList));
			zUIList.Reset();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetCellParam(IntPtr L)
	{
		int result;
		try
		{
			// The argument count is variable, so there is no count check. Everything after the
			// index is packed into one object array. For list:SetCellParam(3, "a", 7) the stack
			// holds 4 values, so num - 2 = 2 items are gathered starting at stack slot 3, and idx
			// is 3. A call with only self and index gathers zero items.
			int num = LuaDLL.lua_gettop(L);
			ZUIList zUIList = (ZUIList)ToLua.CheckObject(L, 1, typeof(ZUIList));
			int idx = (int)LuaDLL.luaL_checknumber(L, 2);
			object[] array = ToLua.ToParamsObject(L, 3, num - 2);
			zUIList.SetCellParam(idx, array);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddCells(IntPtr L)
	{
		int result;
		try
		{
			// Takes exactly three values. The third must be a C# object that implements IList, as
			// checked by CheckObject.
			ToLua.CheckArgsCount(L, 3);
			ZUIList zUIList = (ZUIList)ToLua.CheckObject(L, 1, typeof(ZUIList));
			// CheckUnityObject requires a GameObject for the template. Another Unity component or
			// a plain value fails the type test.
			GameObject template = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
			System.Collections.IList list = (System.Collections.IList)ToLua.CheckObject(L, 3, typeof(System.Collections.IList));
			zUIList.AddCells(template, list);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddCell(IntPtr L)
	{
		int result;
		try
		{
			// As in SetCellParam, the trailing arguments after the template become the parameter
			// array. list:AddCell(go, a, b) gives num = 4, so two items are packed starting at
			// slot 3.
			int num = LuaDLL.lua_gettop(L);
			ZUIList zUIList = (ZUIList)ToLua.CheckObject(L, 1, typeof(ZUIList));
			GameObject template = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
			object[] param = ToLua.ToParamsObject(L, 3, num - 2);
			zUIList.AddCell(template, param);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveCells(IntPtr L)
	{
		int result;
		try
		{
			// Converts the comparator the same way as GotoItem. A Lua function is wrapped by
			// DelegateFactory, and any other value must already be a Func<object[], bool>
			// delegate.
			ToLua.CheckArgsCount(L, 2);
			ZUIList zUIList = (ZUIList)ToLua.CheckObject(L, 1, typeof(ZUIList));
			Func<object[], bool> comparator = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				comparator = (Func<object[], bool>)ToLua.CheckObject(L, 2, typeof(Func<object[], bool>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				comparator = (DelegateFactory.CreateDelegate(typeof(Func<object[], bool>), func) as Func<object[], bool>);
			}
			zUIList.RemoveCells(comparator);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveCellAt(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIList zUIList = (ZUIList)ToLua.CheckObject(L, 1, typeof(ZUIList));
			// The index is truncated from the Lua number before removal.
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			zUIList.RemoveCellAt(index);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddCellAt(IntPtr L)
	{
		int result;
		try
		{
			// The index comes before the template, so the packed parameters start one slot later
			// than in AddCell. With list:AddCellAt(0, go, x), num is 4, and num - 3 = 1 item is
			// read from slot 4.
			int num = LuaDLL.lua_gettop(L);
			ZUIList zUIList = (ZUIList)ToLua.CheckObject(L, 1, typeof(ZUIList));
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			GameObject template = (GameObject)ToLua.CheckUnityObject(L, 3, typeof(GameObject));
			object[] param = ToLua.ToParamsObject(L, 4, num - 3);
			zUIList.AddCellAt(index, template, param);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveCell(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIList zUIList = (ZUIList)ToLua.CheckObject(L, 1, typeof(ZUIList));
			// Takes the cell view object itself rather than an index. It must be a ZUIListCellView
			// value.
			ZUIListCellView cellView = (ZUIListCellView)ToLua.CheckObject(L, 2, typeof(ZUIListCellView));
			zUIList.RemoveCell(cellView);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetCellSize(IntPtr L)
	{
		int result;
		try
		{
			// Reads an index and two sizes. The index is truncated to int, and x and y are
			// narrowed from Lua doubles to float.
			ToLua.CheckArgsCount(L, 4);
			ZUIList zUIList = (ZUIList)ToLua.CheckObject(L, 1, typeof(ZUIList));
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			float x = (float)LuaDLL.luaL_checknumber(L, 3);
			float y = (float)LuaDLL.luaL_checknumber(L, 4);
			zUIList.SetCellSize(index, x, y);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetViews(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ZUIList zUIList = (ZUIList)ToLua.CheckObject(L, 1, typeof(ZUIList));
			// The returned list is pushed as a C# object, not converted into a Lua table. Lua
			// reaches it through its registered C# members.
			System.Collections.Generic.List<ZUIListCellView> views = zUIList.GetViews();
			ToLua.PushObject(L, views);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCellLength(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ZUIList zUIList = (ZUIList)ToLua.CheckObject(L, 1, typeof(ZUIList));
			// The count is pushed as a Lua integer.
			int cellLength = zUIList.GetCellLength();
			LuaDLL.lua_pushinteger(L, cellLength);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetView(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIList zUIList = (ZUIList)ToLua.CheckObject(L, 1, typeof(ZUIList));
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			// GetView's result is pushed as-is. A null view reaches Lua as nil.
			ZUIListCellView view = zUIList.GetView(index);
			ToLua.PushObject(L, view);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Uses ToObject rather than CheckObject, so either side may be nil. The comparison
			// uses UnityEngine.Object's == operator, which also treats a destroyed object as equal
			// to null.
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool value = x == y;
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		// This has no try block. A nil or unrecognised self pushes nil instead of a string, and
		// both paths report one result.
		object obj = ToLua.ToObject(L, 1);
		int result;
		if (obj != null)
		{
			LuaDLL.lua_pushstring(L, obj.ToString());
			result = 1;
		}
		else
		{
			LuaDLL.lua_pushnil(L);
			result = 1;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_deriction(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			// Getters cast without CheckObject. A nil self gives a null reference, so reading the
			// member throws, and the catch reports that as indexing a nil value.
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			ZUIList.Deriction deriction = zUIList.deriction;
			// The enum is pushed through ToLua.Push as a value of type ZUIList.Deriction, the same
			// type set_deriction checks for when it is assigned back.
			ToLua.Push(L, deriction);
			result = 1;
		}
		catch (Exception e)
		{
			// o is null only when slot 1 held nothing convertible, which selects the nil-specific
			// message. Any other failure, such as a wrong-typed self, keeps the exception's own
			// message.
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index deriction on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_alignment(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			ZUIList.Alignment alignment = zUIList.alignment;
			// Like deriction, the alignment enum is pushed as a typed object, matching the type
			// set_alignment checks.
			ToLua.Push(L, alignment);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index alignment on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CellSpaceX(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			float cellSpaceX = zUIList.CellSpaceX;
			// The float spacing is pushed as a Lua number.
			LuaDLL.lua_pushnumber(L, cellSpaceX);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index CellSpaceX on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CellSpaceY(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			float cellSpaceY = zUIList.CellSpaceY;
			// The vertical spacing follows the same getter pattern as CellSpaceX.
			LuaDLL.lua_pushnumber(L, cellSpaceY);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index CellSpaceY on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BeginOffset(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			float beginOffset = zUIList.BeginOffset;
			// BeginOffset is read straight off the instance and pushed as a Lua number.
			LuaDLL.lua_pushnumber(L, beginOffset);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index BeginOffset on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EndOffset(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			float endOffset = zUIList.EndOffset;
			// EndOffset is pushed the same way as BeginOffset.
			LuaDLL.lua_pushnumber(L, endOffset);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index EndOffset on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_QueueNum(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			int queueNum = zUIList.QueueNum;
			// The int field is pushed as a Lua integer.
			LuaDLL.lua_pushinteger(L, queueNum);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index QueueNum on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RefreshSensitivity(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			float refreshSensitivity = zUIList.RefreshSensitivity;
			// The float is pushed as a Lua number.
			LuaDLL.lua_pushnumber(L, refreshSensitivity);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index RefreshSensitivity on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ShowMaskGraphic(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			bool showMaskGraphic = zUIList.ShowMaskGraphic;
			// The boolean is pushed as a Lua boolean, and the result count is 1.
			LuaDLL.lua_pushboolean(L, showMaskGraphic);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index ShowMaskGraphic on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UseTemplate(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			bool useTemplate = zUIList.UseTemplate;
			// This is a boolean property with the same nil handling as the other getters.
			LuaDLL.lua_pushboolean(L, useTemplate);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index UseTemplate on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RecycleCells(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			bool recycleCells = zUIList.RecycleCells;
			// The boolean is pushed as a Lua boolean.
			LuaDLL.lua_pushboolean(L, recycleCells);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index RecycleCells on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SmallContentScrollAble(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			bool smallContentScrollAble = zUIList.SmallContentScrollAble;
			// The boolean is pushed as a Lua boolean.
			LuaDLL.lua_pushboolean(L, smallContentScrollAble);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index SmallContentScrollAble on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FrameDealNum(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			int frameDealNum = zUIList.FrameDealNum;
			// The int is pushed as a Lua integer.
			LuaDLL.lua_pushinteger(L, frameDealNum);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index FrameDealNum on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MaxSize(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			int maxSize = zUIList.MaxSize;
			// The int is pushed as a Lua integer.
			LuaDLL.lua_pushinteger(L, maxSize);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index MaxSize on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PlacePositiveOrder(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			bool placePositiveOrder = zUIList.PlacePositiveOrder;
			// The boolean is pushed as a Lua boolean.
			LuaDLL.lua_pushboolean(L, placePositiveOrder);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index PlacePositiveOrder on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ChildRoot(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			UnityEngine.RectTransform childRoot = zUIList.ChildRoot;
			// The RectTransform is pushed as a Unity object. It has no matching setter, so Lua can
			// only read it.
			ToLua.Push(L, childRoot);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index ChildRoot on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_deriction(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			// The new value must be an object of the ZUIList.Deriction enum type, as checked by
			// CheckObject. Setters return 0 because an assignment hands nothing back to Lua.
			ZUIList.Deriction deriction = (ZUIList.Deriction)ToLua.CheckObject(L, 2, typeof(ZUIList.Deriction));
			zUIList.deriction = deriction;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index deriction on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_alignment(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			// Same pattern as set_deriction, with the value checked against ZUIList.Alignment.
			ZUIList.Alignment alignment = (ZUIList.Alignment)ToLua.CheckObject(L, 2, typeof(ZUIList.Alignment));
			zUIList.alignment = alignment;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index alignment on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_CellSpaceX(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			// luaL_checknumber raises an error for a non-numeric value, and the accepted number is
			// narrowed to float.
			float cellSpaceX = (float)LuaDLL.luaL_checknumber(L, 2);
			zUIList.CellSpaceX = cellSpaceX;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index CellSpaceX on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_CellSpaceY(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			// Follows the same float conversion as set_CellSpaceX.
			float cellSpaceY = (float)LuaDLL.luaL_checknumber(L, 2);
			zUIList.CellSpaceY = cellSpaceY;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index CellSpaceY on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_BeginOffset(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			// The offset is narrowed from a Lua double to float.
			float beginOffset = (float)LuaDLL.luaL_checknumber(L, 2);
			zUIList.BeginOffset = beginOffset;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index BeginOffset on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EndOffset(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			// The offset is narrowed from a Lua double to float.
			float endOffset = (float)LuaDLL.luaL_checknumber(L, 2);
			zUIList.EndOffset = endOffset;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index EndOffset on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_QueueNum(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			// The cast truncates, so assigning 3.8 stores 3 and assigning -1.2 stores -1.
			int queueNum = (int)LuaDLL.luaL_checknumber(L, 2);
			zUIList.QueueNum = queueNum;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index QueueNum on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RefreshSensitivity(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			// The sensitivity is narrowed from a Lua double to float.
			float refreshSensitivity = (float)LuaDLL.luaL_checknumber(L, 2);
			zUIList.RefreshSensitivity = refreshSensitivity;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index RefreshSensitivity on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ShowMaskGraphic(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			// luaL_checkboolean demands a real boolean, so assigning nil or 0 is an error rather
			// than false.
			bool showMaskGraphic = LuaDLL.luaL_checkboolean(L, 2);
			zUIList.ShowMaskGraphic = showMaskGraphic;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index ShowMaskGraphic on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_UseTemplate(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			// As with ShowMaskGraphic, only a real boolean is accepted.
			bool useTemplate = LuaDLL.luaL_checkboolean(L, 2);
			zUIList.UseTemplate = useTemplate;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index UseTemplate on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RecycleCells(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			// Only a real boolean is accepted.
			bool recycleCells = LuaDLL.luaL_checkboolean(L, 2);
			zUIList.RecycleCells = recycleCells;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index RecycleCells on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_SmallContentScrollAble(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			// Only a real boolean is accepted.
			bool smallContentScrollAble = LuaDLL.luaL_checkboolean(L, 2);
			zUIList.SmallContentScrollAble = smallContentScrollAble;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index SmallContentScrollAble on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_FrameDealNum(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			// The number is truncated toward zero before it is stored, so 2.5 stores 2.
			int frameDealNum = (int)LuaDLL.luaL_checknumber(L, 2);
			zUIList.FrameDealNum = frameDealNum;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index FrameDealNum on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_MaxSize(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			// The number is truncated toward zero before it is stored.
			int maxSize = (int)LuaDLL.luaL_checknumber(L, 2);
			zUIList.MaxSize = maxSize;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index MaxSize on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_PlacePositiveOrder(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ZUIList zUIList = (ZUIList)o;
			// Only a real boolean is accepted. A nil self still produces the nil-specific message
			// through the catch.
			bool placePositiveOrder = LuaDLL.luaL_checkboolean(L, 2);
			zUIList.PlacePositiveOrder = placePositiveOrder;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index PlacePositiveOrder on a nil value" : e.Message);
		}
		return result;
	}
}
