/// <summary>
/// Binds the static members of Tower.LuaParam into a Lua state through the ToLua runtime. Register
/// opens a class table, attaches the Initialize, New and __tostring functions, pairs each static
/// member with a getter and a setter callback, and then closes the class. Every callback takes the
/// raw Lua state pointer, reads its arguments from the Lua stack and returns how many values it
/// pushed. Getters push the member's current value. Setters type-check the value at stack index 2
/// and store it, so Lua and C# callers share it. Guarded callbacks turn C# exceptions into Lua
/// errors.
/// </summary>
public class Tower_LuaParamWrap
{
	/// <summary>
	/// Holds no state. All binding work is done by the static members, so no instance is needed to
	/// register the class.
	/// </summary>
	public Tower_LuaParamWrap()
	{
	}

	/// <summary>
	/// Must run on a Lua state before scripts touch Tower.LuaParam. Every RegFunction and RegVar
	/// call has to sit between BeginClass and EndClass so that it lands on the class table opened
	/// here. The strings are the exact keys Lua code uses, spelled and prefixed as written, so
	/// renaming one breaks every script that reads it.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Opens the class table for Tower.LuaParam and records object as its base type.
		L.BeginClass(typeof(Tower.LuaParam), typeof(object), null);
		// Initialize takes no arguments, so Lua must call it with dot syntax. Colon syntax would
		// pass the class table as an argument and fail the zero-argument check.
		L.RegFunction("Initialize", new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.Initialize));
		// Lua-side construction goes through the New key, which maps to _CreateTower_LuaParam
		// rather than straight to the C# constructor.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(Tower_LuaParamWrap._CreateTower_LuaParam));
		// Installs the __tostring metamethod, so Lua's tostring on a wrapped instance returns the
		// text of the C# ToString.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.Lua_ToString));
		// Each RegVar ties one Lua key to a getter and a setter. Reading the key runs the get_
		// callback, assigning to it runs the set_ callback, and both act on the same static member
		// of Tower.LuaParam.
		L.RegVar("RoleUseSkillParam", new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.get_RoleUseSkillParam), new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.set_RoleUseSkillParam));
		L.RegVar("RoleMissionParam", new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.get_RoleMissionParam), new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.set_RoleMissionParam));
		L.RegVar("RoleTaskParam", new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.get_RoleTaskParam), new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.set_RoleTaskParam));
		L.RegVar("RoleChangeDefenderParam", new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.get_RoleChangeDefenderParam), new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.set_RoleChangeDefenderParam));
		L.RegVar("RoleHangUpParam", new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.get_RoleHangUpParam), new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.set_RoleHangUpParam));
		L.RegVar("RoleDungeonParam", new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.get_RoleDungeonParam), new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.set_RoleDungeonParam));
		L.RegVar("RoleHangUpTipParam", new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.get_RoleHangUpTipParam), new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.set_RoleHangUpTipParam));
		L.RegVar("RoleCrossMapMoveParam", new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.get_RoleCrossMapMoveParam), new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.set_RoleCrossMapMoveParam));
		L.RegVar("RoleMoveParam", new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.get_RoleMoveParam), new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.set_RoleMoveParam));
		L.RegVar("GangWarParam", new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.get_GangWarParam), new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.set_GangWarParam));
		L.RegVar("TogglePauseAllAIParam", new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.get_TogglePauseAllAIParam), new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.set_TogglePauseAllAIParam));
		L.RegVar("AiListParam", new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.get_AiListParam), new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.set_AiListParam));
		L.RegVar("AIPlaySerialParam", new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.get_AIPlaySerialParam), new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.set_AIPlaySerialParam));
		L.RegVar("RoleVisitNpcParam", new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.get_RoleVisitNpcParam), new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.set_RoleVisitNpcParam));
		L.RegVar("RoleGoToMapUseItemParam", new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.get_RoleGoToMapUseItemParam), new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.set_RoleGoToMapUseItemParam));
		L.RegVar("TransforMapParam", new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.get_TransforMapParam), new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.set_TransforMapParam));
		L.RegVar("MountWingsUpDownEventParam", new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.get_MountWingsUpDownEventParam), new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.set_MountWingsUpDownEventParam));
		// The leading underscore is part of the Lua key, so scripts must read and write
		// _MountWingsUpDownRoleParam with it.
		L.RegVar("_MountWingsUpDownRoleParam", new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.get__MountWingsUpDownRoleParam), new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.set__MountWingsUpDownRoleParam));
		L.RegVar("PlayerChagneEquipParam", new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.get_PlayerChagneEquipParam), new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.set_PlayerChagneEquipParam));
		L.RegVar("RoleLuaInitOverParam", new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.get_RoleLuaInitOverParam), new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.set_RoleLuaInitOverParam));
		L.RegVar("sCloseWndParam", new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.get_sCloseWndParam), new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.set_sCloseWndParam));
		L.RegVar("sPhases", new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.get_sPhases), new LuaInterface.LuaCSFunction(Tower_LuaParamWrap.set_sPhases));
		// Closes the class table opened by BeginClass, which finishes the binding for
		// Tower.LuaParam.
		L.EndClass();
	}

	/// <summary>
	/// Marks the method as a callback that native Lua invokes through a function pointer.
	/// Ahead-of-time compiled runtimes need this mark to generate the native entry point.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateTower_LuaParam(System.IntPtr L)
	{
		int result;
		try
		{
			// The argument count decides the outcome. New() leaves 0 values on the stack and
			// builds an instance. New(5), or a colon call that passes the class table, leaves 1
			// value and raises an error.
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				// Each call builds a separate instance. The members bound by RegVar are static and
				// are reached through the class, not through this object.
				Tower.LuaParam o = new Tower.LuaParam();
				// Pushes the new object to Lua and returns 1, so the caller receives exactly one
				// value.
				LuaInterface.ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				// Raises a Lua error that names the constructor. No object is pushed in this
				// branch.
				result = LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Tower.LuaParam.New");
			}
		}
		catch (System.Exception e)
		{
			// Converts the C# exception into a Lua error, so it reaches the calling script instead
			// of unwinding through native Lua frames.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Initialize(System.IntPtr L)
	{
		int result;
		try
		{
			// Rejects any argument. A call with colon syntax passes the class table first, so it
			// fails here before Initialize runs.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			// Runs the C# static Initialize only after the argument check passes. The result of 0
			// tells Lua that the call produced no values.
			Tower.LuaParam.Initialize();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
	{
		// Lua passes the value being converted as the first argument to __tostring, so it is read
		// from stack index 1.
		object obj = LuaInterface.ToLua.ToObject(L, 1);
		// A null result pushes nil instead of calling ToString. Both branches push exactly one
		// value, which matches the fixed return of 1.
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
	private static int get_RoleUseSkillParam(System.IntPtr L)
	{
		// Reads the static member at call time, so Lua sees whatever a setter or C# code stored
		// last. No arguments are checked.
		LuaInterface.ToLua.PushObject(L, Tower.LuaParam.RoleUseSkillParam);
		// Returning 1 hands Lua the single pushed value. Every getter in this class has this same
		// shape.
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_RoleMissionParam(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Tower.LuaParam.RoleMissionParam);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_RoleTaskParam(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Tower.LuaParam.RoleTaskParam);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_RoleChangeDefenderParam(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Tower.LuaParam.RoleChangeDefenderParam);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_RoleHangUpParam(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Tower.LuaParam.RoleHangUpParam);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_RoleDungeonParam(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Tower.LuaParam.RoleDungeonParam);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_RoleHangUpTipParam(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Tower.LuaParam.RoleHangUpTipParam);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_RoleCrossMapMoveParam(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Tower.LuaParam.RoleCrossMapMoveParam);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_RoleMoveParam(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Tower.LuaParam.RoleMoveParam);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_GangWarParam(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Tower.LuaParam.GangWarParam);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_TogglePauseAllAIParam(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Tower.LuaParam.TogglePauseAllAIParam);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_AiListParam(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Tower.LuaParam.AiListParam);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_AIPlaySerialParam(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Tower.LuaParam.AIPlaySerialParam);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_RoleVisitNpcParam(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Tower.LuaParam.RoleVisitNpcParam);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_RoleGoToMapUseItemParam(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Tower.LuaParam.RoleGoToMapUseItemParam);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_TransforMapParam(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Tower.LuaParam.TransforMapParam);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_MountWingsUpDownEventParam(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Tower.LuaParam.MountWingsUpDownEventParam);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get__MountWingsUpDownRoleParam(System.IntPtr L)
	{
		// The getter name has a doubled underscore because the member itself starts with one.
		LuaInterface.ToLua.PushObject(L, Tower.LuaParam._MountWingsUpDownRoleParam);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_PlayerChagneEquipParam(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Tower.LuaParam.PlayerChagneEquipParam);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_RoleLuaInitOverParam(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Tower.LuaParam.RoleLuaInitOverParam);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_sCloseWndParam(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Tower.LuaParam.sCloseWndParam);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_sPhases(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, Tower.LuaParam.sPhases);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_RoleUseSkillParam(System.IntPtr L)
	{
		int result;
		try
		{
			// The assigned value sits at stack index 2. CheckObject verifies it against
			// Tower.CAIAttackMoveParam, and on a mismatch the call ends in a Lua error, so the
			// assignment below is skipped and the stored value stays as it was.
			Tower.CAIAttackMoveParam cAIAttackMoveParam = (Tower.CAIAttackMoveParam)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CAIAttackMoveParam));
			// Overwrites the shared static member. Every later call to get_RoleUseSkillParam, and
			// any C# code reading the member, sees the new object.
			Tower.LuaParam.RoleUseSkillParam = cAIAttackMoveParam;
			// An assignment yields no values to Lua, so this returns 0. All setters follow the
			// same steps: check, cast, store and return 0.
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_RoleMissionParam(System.IntPtr L)
	{
		int result;
		try
		{
			// The typeof here and the cast must match the declared type of RoleMissionParam. If
			// that member's type changes, both have to change with it, or valid values fail the
			// check or the cast.
			Tower.CAIMisstionParam cAIMisstionParam = (Tower.CAIMisstionParam)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CAIMisstionParam));
			Tower.LuaParam.RoleMissionParam = cAIMisstionParam;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_RoleTaskParam(System.IntPtr L)
	{
		int result;
		try
		{
			// Only the value at index 2 is read. No setter inspects index 1, so a setter does not
			// depend on which table the assignment went through.
			CAITaskParam cAITaskParam = (CAITaskParam)LuaInterface.ToLua.CheckObject(L, 2, typeof(CAITaskParam));
			Tower.LuaParam.RoleTaskParam = cAITaskParam;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_RoleChangeDefenderParam(System.IntPtr L)
	{
		int result;
		try
		{
			// Tower.CNewAIParam is checked both here and in set_RoleHangUpParam, so both keys
			// accept the same kind of object.
			Tower.CNewAIParam cNewAIParam = (Tower.CNewAIParam)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CNewAIParam));
			Tower.LuaParam.RoleChangeDefenderParam = cNewAIParam;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_RoleHangUpParam(System.IntPtr L)
	{
		int result;
		try
		{
			Tower.CNewAIParam cNewAIParam = (Tower.CNewAIParam)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CNewAIParam));
			Tower.LuaParam.RoleHangUpParam = cNewAIParam;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_RoleDungeonParam(System.IntPtr L)
	{
		int result;
		try
		{
			DungeonAIParam dungeonAIParam = (DungeonAIParam)LuaInterface.ToLua.CheckObject(L, 2, typeof(DungeonAIParam));
			Tower.LuaParam.RoleDungeonParam = dungeonAIParam;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_RoleHangUpTipParam(System.IntPtr L)
	{
		int result;
		try
		{
			// Makes the same Tower.BoolParam check as set_TogglePauseAllAIParam, so either key
			// accepts a value that is valid for the other.
			Tower.BoolParam boolParam = (Tower.BoolParam)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.BoolParam));
			Tower.LuaParam.RoleHangUpTipParam = boolParam;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_RoleCrossMapMoveParam(System.IntPtr L)
	{
		int result;
		try
		{
			// A failed check or cast lands in the catch before the store, so RoleCrossMapMoveParam
			// keeps its previous value.
			Tower.CAICMMParam cAICMMParam = (Tower.CAICMMParam)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CAICMMParam));
			Tower.LuaParam.RoleCrossMapMoveParam = cAICMMParam;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_RoleMoveParam(System.IntPtr L)
	{
		int result;
		try
		{
			Tower.CAIMoveParam cAIMoveParam = (Tower.CAIMoveParam)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CAIMoveParam));
			Tower.LuaParam.RoleMoveParam = cAIMoveParam;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_GangWarParam(System.IntPtr L)
	{
		int result;
		try
		{
			// Tower.CGangWarParam is the only type accepted for GangWarParam. Any other value
			// raises an error to the script that assigned it.
			Tower.CGangWarParam cGangWarParam = (Tower.CGangWarParam)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CGangWarParam));
			Tower.LuaParam.GangWarParam = cGangWarParam;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_TogglePauseAllAIParam(System.IntPtr L)
	{
		int result;
		try
		{
			// Expects Tower.BoolParam, the same type stored by set_RoleHangUpTipParam.
			Tower.BoolParam boolParam = (Tower.BoolParam)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.BoolParam));
			Tower.LuaParam.TogglePauseAllAIParam = boolParam;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_AiListParam(System.IntPtr L)
	{
		int result;
		try
		{
			// The Lua key AiListParam uses this exact casing, which differs from AIPlaySerialParam
			// below. The checked type is CAIListParam.
			CAIListParam cAIListParam = (CAIListParam)LuaInterface.ToLua.CheckObject(L, 2, typeof(CAIListParam));
			Tower.LuaParam.AiListParam = cAIListParam;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_AIPlaySerialParam(System.IntPtr L)
	{
		int result;
		try
		{
			CAIPlaySerialParam cAIPlaySerialParam = (CAIPlaySerialParam)LuaInterface.ToLua.CheckObject(L, 2, typeof(CAIPlaySerialParam));
			Tower.LuaParam.AIPlaySerialParam = cAIPlaySerialParam;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_RoleVisitNpcParam(System.IntPtr L)
	{
		int result;
		try
		{
			CAIVisitNPCParam cAIVisitNPCParam = (CAIVisitNPCParam)LuaInterface.ToLua.CheckObject(L, 2, typeof(CAIVisitNPCParam));
			Tower.LuaParam.RoleVisitNpcParam = cAIVisitNPCParam;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_RoleGoToMapUseItemParam(System.IntPtr L)
	{
		int result;
		try
		{
			Tower.CAIGoToMapUseItemParam cAIGoToMapUseItemParam = (Tower.CAIGoToMapUseItemParam)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CAIGoToMapUseItemParam));
			Tower.LuaParam.RoleGoToMapUseItemParam = cAIGoToMapUseItemParam;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_TransforMapParam(System.IntPtr L)
	{
		int result;
		try
		{
			Tower.CAITMParam cAITMParam = (Tower.CAITMParam)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.CAITMParam));
			Tower.LuaParam.TransforMapParam = cAITMParam;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_MountWingsUpDownEventParam(System.IntPtr L)
	{
		int result;
		try
		{
			// Nested types are checked by their full path, here a type inside Tower.StaticParam,
			// while the value is stored into a member of Tower.LuaParam.
			Tower.StaticParam.CMountWingsUpDownEventParam cMountWingsUpDownEventParam = (Tower.StaticParam.CMountWingsUpDownEventParam)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.StaticParam.CMountWingsUpDownEventParam));
			Tower.LuaParam.MountWingsUpDownEventParam = cMountWingsUpDownEventParam;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set__MountWingsUpDownRoleParam(System.IntPtr L)
	{
		int result;
		try
		{
			// The local variable has no underscore, but the member written is
			// _MountWingsUpDownRoleParam, which matches the Lua key registered for it.
			Tower.StaticParam.MountWingsUpDownRoleParam mountWingsUpDownRoleParam = (Tower.StaticParam.MountWingsUpDownRoleParam)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.StaticParam.MountWingsUpDownRoleParam));
			Tower.LuaParam._MountWingsUpDownRoleParam = mountWingsUpDownRoleParam;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_PlayerChagneEquipParam(System.IntPtr L)
	{
		int result;
		try
		{
			// The checked type is nested inside Tower.LuaParam itself. The member it is stored in,
			// and its Lua key, are spelled PlayerChagneEquipParam as written.
			Tower.LuaParam.CPlayerChangeEquipParam cPlayerChangeEquipParam = (Tower.LuaParam.CPlayerChangeEquipParam)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.LuaParam.CPlayerChangeEquipParam));
			Tower.LuaParam.PlayerChagneEquipParam = cPlayerChangeEquipParam;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_RoleLuaInitOverParam(System.IntPtr L)
	{
		int result;
		try
		{
			// This type is also nested inside Tower.LuaParam. On success the shared
			// RoleLuaInitOverParam is replaced, and no values are returned.
			Tower.LuaParam.CRoleLuaInitOverParam cRoleLuaInitOverParam = (Tower.LuaParam.CRoleLuaInitOverParam)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.LuaParam.CRoleLuaInitOverParam));
			Tower.LuaParam.RoleLuaInitOverParam = cRoleLuaInitOverParam;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_sCloseWndParam(System.IntPtr L)
	{
		int result;
		try
		{
			// Stores a Tower.StaticParam.CloseWndParam into sCloseWndParam. That member keeps its
			// s prefix in the Lua key as well.
			Tower.StaticParam.CloseWndParam closeWndParam = (Tower.StaticParam.CloseWndParam)LuaInterface.ToLua.CheckObject(L, 2, typeof(Tower.StaticParam.CloseWndParam));
			Tower.LuaParam.sCloseWndParam = closeWndParam;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_sPhases(System.IntPtr L)
	{
		int result;
		try
		{
			// CPhases is checked before the store, so a value that fails that check never reaches
			// sPhases.
			CPhases cPhases = (CPhases)LuaInterface.ToLua.CheckObject(L, 2, typeof(CPhases));
			Tower.LuaParam.sPhases = cPhases;
			result = 0;
		}
		catch (System.Exception e)
		{
			// As in every setter, the error is raised to the script that assigned the value, and
			// that script sees the assignment fail.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
