/*
 * Exposes Tower.CGameSetting to Lua through the ToLua binding layer, so Lua scripts can fetch the
 * settings object, call five of its methods and read or assign 27 of its properties. Register
 * declares the class on a LuaState and maps each Lua-visible name to one of the static callbacks
 * below: methods go through RegFunction, and properties through RegVar with a get_/set_ pair. Each
 * callback receives the raw Lua state pointer and reads its arguments from stack slots starting at
 * 1. For anything but GetInstance, slot 1 is the CGameSetting instance. The callback then calls
 * the matching C# member, pushes any result, and returns how many values it pushed. Every callback
 * except Lua_ToString catches exceptions and hands them to toluaL_exception, so a C# failure
 * surfaces as a Lua error instead of escaping through the native callback.
 */
using System;

using LuaInterface;

public class Tower_CGameSettingWrap
{
	/// <summary>
	/// Lua封装入口
	/// </summary>
	public static void Register(LuaState L)
	{
		// BeginClass opens the class table, using System.Object as the base type. Every
		// RegFunction and RegVar call until EndClass attaches to this table, so registrations must
		// stay between the two calls.
		L.BeginClass(typeof(Tower.CGameSetting), typeof(System.Object), null);
		// Lua reaches GetInstance through the class itself, and the wrapper accepts zero
		// arguments. Dot syntax (CGameSetting.GetInstance()) is therefore required, because colon
		// syntax passes an extra argument and fails the count check.
		L.RegFunction("GetInstance", GetInstance);
		L.RegFunction("Reset", Reset);
		L.RegFunction("SetValue", SetValue);
		L.RegFunction("GetValue", GetValue);
		L.RegFunction("ItemCanPickUp", ItemCanPickUp);
		// "__tostring" is the Lua metamethod name, so tostring(setting) and print(setting) on an
		// instance are routed to Lua_ToString.
		L.RegFunction("__tostring", Lua_ToString);
		// Each RegVar pairs a Lua field name with its getter and setter. Reading
		// setting.SndMusicOn in Lua calls get_SndMusicOn, and assigning to it calls
		// set_SndMusicOn. Every one of the 27 fields carries a Tower.CGameSetting.Setting value,
		// not a bare Lua number or boolean.
		L.RegVar("SndMusicOn", get_SndMusicOn, set_SndMusicOn);
		L.RegVar("LastMusicVolume", get_LastMusicVolume, set_LastMusicVolume);
		L.RegVar("SndMusicVolume", get_SndMusicVolume, set_SndMusicVolume);
		L.RegVar("SndEffectOn", get_SndEffectOn, set_SndEffectOn);
		// The Lua key is spelled exactly "LastEffectcVolume", so scripts must use that spelling to
		// reach this field.
		L.RegVar("LastEffectcVolume", get_LastEffectcVolume, set_LastEffectcVolume);
		L.RegVar("SndEffectVolume", get_SndEffectVolume, set_SndEffectVolume);
		L.RegVar("AutoBuyBlood", get_AutoBuyBlood, set_AutoBuyBlood);
		L.RegVar("AutoUseBlood", get_AutoUseBlood, set_AutoUseBlood);
		L.RegVar("UseBigBlood", get_UseBigBlood, set_UseBigBlood);
		L.RegVar("UseBloodPercent", get_UseBloodPercent, set_UseBloodPercent);
		L.RegVar("AutoTransfer", get_AutoTransfer, set_AutoTransfer);
		L.RegVar("AutoTransferPercent", get_AutoTransferPercent, set_AutoTransferPercent);
		L.RegVar("AutoRevive", get_AutoRevive, set_AutoRevive);
		L.RegVar("AvoidBoss", get_AvoidBoss, set_AvoidBoss);
		L.RegVar("AutoPickUp", get_AutoPickUp, set_AutoPickUp);
		L.RegVar("AutoPickUpItem", get_AutoPickUpItem, set_AutoPickUpItem);
		L.RegVar("AutoPickUpMoney", get_AutoPickUpMoney, set_AutoPickUpMoney);
		L.RegVar("WelcomeWndOn", get_WelcomeWndOn, set_WelcomeWndOn);
		L.RegVar("XingNeng", get_XingNeng, set_XingNeng);
		L.RegVar("XN_Wanjia", get_XN_Wanjia, set_XN_Wanjia);
		L.RegVar("XN_Guaiwu", get_XN_Guaiwu, set_XN_Guaiwu);
		L.RegVar("Title", get_Title, set_Title);
		L.RegVar("ShakeCamera", get_ShakeCamera, set_ShakeCamera);
		L.RegVar("ScreenEffect", get_ScreenEffect, set_ScreenEffect);
		L.RegVar("FlowerEffect", get_FlowerEffect, set_FlowerEffect);
		L.RegVar("OtherPlayerEffect", get_OtherPlayerEffect, set_OtherPlayerEffect);
		L.RegVar("HangUpType", get_HangUpType, set_HangUpType);
		// EndClass closes the table opened by BeginClass. Lua code can use none of these names
		// until Register has run on the state.
		L.EndClass();
	}

	/// <summary>
	/// Returns the object produced by the static CGameSetting.GetInstance as one Lua value. Exactly
	/// zero arguments are accepted, and any other count raises a Lua error through the catch block.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetInstance(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			Tower.CGameSetting o = Tower.CGameSetting.GetInstance();
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			// The value returned by toluaL_exception is passed straight back, which lets the
			// binding layer turn the C# exception into a Lua error.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Calls Reset on the instance in slot 1 and pushes nothing, so the Lua call yields no values.
	/// Unlike the property getters, this wrapper type-checks slot 1 with CheckObject, so a
	/// non-CGameSetting receiver fails before Reset runs.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Reset(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)ToLua.CheckObject(L, 1, typeof(Tower.CGameSetting));
			obj.Reset();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Expects three slots: the instance, a string key and a value, as in setting:SetValue("key",
	/// 5) with colon syntax. Slot 2 must be a Lua string (CheckString). Slot 3 goes through
	/// ToVarObject, which converts any Lua value to a C# object with no type check, so any
	/// validation of the value is left to CGameSetting.SetValue. Nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetValue(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Tower.CGameSetting obj = (Tower.CGameSetting)ToLua.CheckObject(L, 1, typeof(Tower.CGameSetting));
			string arg0 = ToLua.CheckString(L, 2);
			System.Object arg1 = ToLua.ToVarObject(L, 3);
			obj.SetValue(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Looks up a value by string key and pushes it with ToLua.Push, which chooses the Lua
	/// representation from the runtime type of the returned object. The result is one value, and
	/// the key in slot 2 must be a Lua string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetValue(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Tower.CGameSetting obj = (Tower.CGameSetting)ToLua.CheckObject(L, 1, typeof(Tower.CGameSetting));
			string arg0 = ToLua.CheckString(L, 2);
			System.Object o = obj.GetValue(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Answers whether an item id may be picked up, returned as a Lua boolean. The id in slot 2
	/// must be a Lua number (luaL_checknumber raises otherwise). It is cast from double to int,
	/// which drops any fraction: 1001.9 becomes 1001 and -2.5 becomes -2 before ItemCanPickUp sees
	/// it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ItemCanPickUp(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Tower.CGameSetting obj = (Tower.CGameSetting)ToLua.CheckObject(L, 1, typeof(Tower.CGameSetting));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			bool o = obj.ItemCanPickUp(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Backs the __tostring metamethod and has no try/catch, unlike the other callbacks. Slot 1 is
	/// read without a type check, so any object is converted with its own ToString. When slot 1
	/// holds no object, nil is pushed instead of a string. One value is returned on both branches.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object obj = ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaDLL.lua_pushstring(L,obj.ToString());
		}
		else
		{
			LuaDLL.lua_pushnil(L);
		}

		return 1;
	}

	/// <summary>
	/// Getter for SndMusicOn. Slot 1 is read with ToObject and cast without a CheckObject type
	/// test. A nil receiver leaves o null, and the member access then throws
	/// NullReferenceException. A receiver of another type throws InvalidCastException at the cast.
	/// The Setting value is pushed with PushObject, and the method returns 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SndMusicOn(IntPtr L)
	{
		// o is declared outside the try block so the catch can inspect it. Because o is assigned
		// before any cast or member access, its null state alone decides which error text is used.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.SndMusicOn;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// With a nil receiver, the error reads "attempt to index SndMusicOn on a nil value".
			// For any other failure, the exception's own message is passed through unchanged.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SndMusicOn on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for LastMusicVolume. It follows the same read, cast, push and return-1 sequence as
	/// get_SndMusicOn, and its catch names LastMusicVolume in the nil-receiver message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LastMusicVolume(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.LastMusicVolume;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LastMusicVolume on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for SndMusicVolume. Slot 1 is not type-checked, so a wrong receiver type surfaces
	/// through the InvalidCastException message rather than the nil message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SndMusicVolume(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.SndMusicVolume;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SndMusicVolume on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for SndEffectOn. It pushes one Setting value, and its nil-receiver error text names
	/// SndEffectOn.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SndEffectOn(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.SndEffectOn;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SndEffectOn on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for the field registered as LastEffectcVolume. The Lua key, the C# member and the
	/// error text all share that spelling.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LastEffectcVolume(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.LastEffectcVolume;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LastEffectcVolume on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for SndEffectVolume. It pushes the current Setting through PushObject and reports one
	/// return value to Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SndEffectVolume(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.SndEffectVolume;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SndEffectVolume on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for AutoBuyBlood. A nil receiver is caught after the NullReferenceException and
	/// reported with an AutoBuyBlood-specific message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AutoBuyBlood(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.AutoBuyBlood;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoBuyBlood on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for AutoUseBlood. It uses the same unchecked slot-1 read as the other getters and
	/// returns exactly one value on success.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AutoUseBlood(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.AutoUseBlood;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoUseBlood on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for UseBigBlood. The value is pushed with PushObject, the same call the matching
	/// setter's argument type expects back through CheckObject.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UseBigBlood(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.UseBigBlood;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UseBigBlood on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for UseBloodPercent. Its result is a Setting object, not a Lua number, even though
	/// the name suggests a percentage.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UseBloodPercent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.UseBloodPercent;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UseBloodPercent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for AutoTransfer. On failure it returns the result of toluaL_exception instead of 1,
	/// and the message names AutoTransfer when the receiver is nil.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AutoTransfer(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.AutoTransfer;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoTransfer on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for AutoTransferPercent. Like UseBloodPercent, it yields a Setting object rather than
	/// a bare number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AutoTransferPercent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.AutoTransferPercent;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoTransferPercent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for AutoRevive. Slot 1 is read without a type check, and one value is pushed on
	/// success.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AutoRevive(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.AutoRevive;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoRevive on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for AvoidBoss. A nil receiver produces "attempt to index AvoidBoss on a nil value",
	/// and other exceptions keep their own text.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AvoidBoss(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.AvoidBoss;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AvoidBoss on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for AutoPickUp. AutoPickUpItem and AutoPickUpMoney below are registered as separate
	/// keys with their own callbacks.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AutoPickUp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.AutoPickUp;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoPickUp on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for AutoPickUpItem. It pushes the Setting object held by the instance and returns 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AutoPickUpItem(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.AutoPickUpItem;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoPickUpItem on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for AutoPickUpMoney. It uses the same unchecked receiver read, and the error names
	/// AutoPickUpMoney when slot 1 is nil.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AutoPickUpMoney(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.AutoPickUpMoney;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoPickUpMoney on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for WelcomeWndOn. Its result is a Setting object pushed through PushObject, not a Lua
	/// boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_WelcomeWndOn(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.WelcomeWndOn;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index WelcomeWndOn on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for XingNeng. The field name is used unchanged as the Lua key and in the nil-receiver
	/// message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_XingNeng(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.XingNeng;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index XingNeng on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for XN_Wanjia. It returns one value, and the nil-receiver text carries the same
	/// underscore spelling as the Lua key.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_XN_Wanjia(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.XN_Wanjia;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index XN_Wanjia on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for XN_Guaiwu. It follows the same pattern and registration spelling as XN_Wanjia.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_XN_Guaiwu(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.XN_Guaiwu;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index XN_Guaiwu on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for Title. It pushes the Setting object through PushObject and returns 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Title(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.Title;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Title on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for ShakeCamera. A failure anywhere in the try block returns through
	/// toluaL_exception, with a ShakeCamera-specific message for a nil receiver.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ShakeCamera(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.ShakeCamera;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ShakeCamera on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for ScreenEffect. Slot 1 is read unchecked, and one Setting value is pushed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ScreenEffect(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.ScreenEffect;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ScreenEffect on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for FlowerEffect. It uses the same nil-versus-other error split as every getter here.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FlowerEffect(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.FlowerEffect;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index FlowerEffect on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for OtherPlayerEffect. The Lua key and the error text both use this exact name.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OtherPlayerEffect(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.OtherPlayerEffect;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OtherPlayerEffect on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for HangUpType, the last getter registered. Its result is a Setting object, not an
	/// enum or number pushed directly.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HangUpType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting ret = obj.HangUpType;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index HangUpType on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for SndMusicOn. Slot 1, the receiver, is read unchecked as in the getters. Slot 2,
	/// the new value, goes through CheckObject against the Setting type, which is stricter than the
	/// receiver read. The value is assigned and 0 is returned, because an assignment yields nothing
	/// to Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SndMusicOn(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			// o is already set by the time this check runs. A nil receiver therefore still gets
			// the nil message even if the failure comes from a wrongly typed slot 2.
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.SndMusicOn = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// Setters reuse the getter wording, so a failed assignment also reads "attempt to
			// index SndMusicOn on a nil value" when the receiver is nil.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SndMusicOn on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for LastMusicVolume. Slot 2 must pass the Setting type check before the assignment
	/// happens, and nothing is pushed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LastMusicVolume(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.LastMusicVolume = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LastMusicVolume on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for SndMusicVolume. It assigns a checked Setting value to the instance in slot 1 and
	/// returns 0.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SndMusicVolume(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.SndMusicVolume = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SndMusicVolume on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for SndEffectOn. A failed slot-2 check leaves the property unchanged, because the
	/// assignment line is never reached.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SndEffectOn(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.SndEffectOn = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SndEffectOn on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for LastEffectcVolume. The Lua key and the C# member share this spelling, so scripts
	/// must write it exactly.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LastEffectcVolume(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.LastEffectcVolume = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LastEffectcVolume on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for SndEffectVolume. The receiver is unchecked, the value is type-checked, and the
	/// method returns 0.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SndEffectVolume(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.SndEffectVolume = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SndEffectVolume on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for AutoBuyBlood. A nil receiver is reported with the AutoBuyBlood-specific message,
	/// whatever step threw.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AutoBuyBlood(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.AutoBuyBlood = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoBuyBlood on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for AutoUseBlood. It accepts only what CheckObject allows for the Setting type and
	/// pushes no result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AutoUseBlood(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.AutoUseBlood = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoUseBlood on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for UseBigBlood. The Setting object from slot 2 is assigned as passed; no conversion
	/// happens here.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UseBigBlood(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.UseBigBlood = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UseBigBlood on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for UseBloodPercent. It expects a Setting value in slot 2, not a bare percentage
	/// number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UseBloodPercent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.UseBloodPercent = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UseBloodPercent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for AutoTransfer. The assignment runs only after both slot reads succeed, and the
	/// method returns 0.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AutoTransfer(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.AutoTransfer = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoTransfer on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for AutoTransferPercent. Like UseBloodPercent, slot 2 must satisfy the Setting type
	/// check.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AutoTransferPercent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.AutoTransferPercent = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoTransferPercent on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for AutoRevive. Any exception, including a failed type check, returns through
	/// toluaL_exception instead of 0.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AutoRevive(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.AutoRevive = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoRevive on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for AvoidBoss. The receiver is read before the value, which fixes which error message
	/// is chosen.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AvoidBoss(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.AvoidBoss = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AvoidBoss on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for AutoPickUp. It is independent of the AutoPickUpItem and AutoPickUpMoney setters,
	/// since each is registered under its own key.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AutoPickUp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.AutoPickUp = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoPickUp on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for AutoPickUpItem. It assigns the checked Setting and yields no values to Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AutoPickUpItem(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.AutoPickUpItem = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoPickUpItem on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for AutoPickUpMoney. It follows the same receiver and value handling as the other
	/// setters.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AutoPickUpMoney(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.AutoPickUpMoney = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoPickUpMoney on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for WelcomeWndOn. Slot 2 must carry a Setting object, not a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_WelcomeWndOn(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.WelcomeWndOn = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index WelcomeWndOn on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for XingNeng. The name is used unchanged in the registration and in the error text.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_XingNeng(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.XingNeng = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index XingNeng on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for XN_Wanjia. It assigns the checked value and returns 0, and a nil receiver gets
	/// the XN_Wanjia message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_XN_Wanjia(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.XN_Wanjia = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index XN_Wanjia on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for XN_Guaiwu. It uses the same pattern and underscore spelling as XN_Wanjia.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_XN_Guaiwu(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.XN_Guaiwu = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index XN_Guaiwu on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for Title. The Setting from slot 2 replaces the property on the instance in slot 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Title(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.Title = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Title on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for ShakeCamera. A type failure in slot 2 is reported with the exception's own
	/// message unless the receiver is nil.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ShakeCamera(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.ShakeCamera = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ShakeCamera on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for ScreenEffect. The receiver is unchecked, the value is checked, and nothing is
	/// pushed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ScreenEffect(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.ScreenEffect = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ScreenEffect on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for FlowerEffect. It returns 0 on success and the toluaL_exception result on any
	/// failure.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_FlowerEffect(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.FlowerEffect = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index FlowerEffect on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for OtherPlayerEffect. Slot 2 must pass the Setting type check before the assignment
	/// runs.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OtherPlayerEffect(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.OtherPlayerEffect = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OtherPlayerEffect on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter for HangUpType, the last property registered in Register. It assigns the checked
	/// Setting value and returns 0.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_HangUpType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Tower.CGameSetting obj = (Tower.CGameSetting)o;
			Tower.CGameSetting.Setting arg0 = (Tower.CGameSetting.Setting)ToLua.CheckObject(L, 2,typeof( Tower.CGameSetting.Setting));
			obj.HangUpType = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index HangUpType on a nil value" : e.Message);
		}
	}
}
