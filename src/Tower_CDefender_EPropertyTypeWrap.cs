/*
 * Exposes the values of the Tower.CDefender.EPropertyType enum to Lua through the tolua binding
 * layer. Register runs once against a LuaState and builds an enum table between BeginEnum and
 * EndEnum. It binds each Lua-visible name to a small static getter that pushes the matching enum
 * value onto the Lua stack. It also adds an IntToEnum function that turns a Lua number back into
 * the enum. The class keeps no fields, so all state lives in the LuaState passed to each call.
 */
using System;
using LuaInterface;

/// <summary>
/// Only static members, so the class is never instantiated. Register is the single entry point, and
/// every other method is a callback reached from Lua through the table that Register builds.
/// </summary>
public class Tower_CDefender_EPropertyTypeWrap
{
	/// <summary>
	/// Must run before any Lua script reads EPropertyType members; until then the names are not
	/// present on the Lua side. Each call rebuilds the table on the given state, so a second
	/// LuaState needs its own call.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Opens the enum table for this type; every RegVar and RegFunction below attaches to it
		// until EndEnum closes it, so new members must go between these two calls.
		L.BeginEnum(typeof(Tower.CDefender.EPropertyType));
		// Each string is the key Lua scripts use, paired by hand with a getter. The null setter
		// makes every member read-only from Lua. A string paired with the wrong getter would
		// expose the wrong value under that name, with no compile-time check.
		L.RegVar("DEFFERENDER_PROPERTY_START", get_DEFFERENDER_PROPERTY_START, null);
		L.RegVar("HP", get_HP, null);
		L.RegVar("DEFENSE", get_DEFENSE, null);
		L.RegVar("DODGE", get_DODGE, null);
		L.RegVar("DODGE_RATE", get_DODGE_RATE, null);
		L.RegVar("CRITICAL_RESIST", get_CRITICAL_RESIST, null);
		L.RegVar("CRITICAL_RESIST_RATE", get_CRITICAL_RESIST_RATE, null);
		L.RegVar("CRITICAL_HURT_MITIGATION_RATE", get_CRITICAL_HURT_MITIGATION_RATE, null);
		L.RegVar("HEART_RESIST_RATE", get_HEART_RESIST_RATE, null);
		L.RegVar("HEART_HURT_MITIGATION_RATE", get_HEART_HURT_MITIGATION_RATE, null);
		L.RegVar("BLOCK_MITIGATION", get_BLOCK_MITIGATION, null);
		L.RegVar("BLOCK_RATE", get_BLOCK_RATE, null);
		L.RegVar("ARMOR", get_ARMOR, null);
		L.RegVar("HURT_MITIGATION", get_HURT_MITIGATION, null);
		L.RegVar("HURT_MITIGATION_RATE", get_HURT_MITIGATION_RATE, null);
		L.RegVar("SKILL_HURT_MITIGATION_RATE", get_SKILL_HURT_MITIGATION_RATE, null);
		L.RegVar("FINAL_DAMAGE_MITIGATION", get_FINAL_DAMAGE_MITIGATION, null);
		L.RegVar("FINAL_DAMAGE_MITIGATION_RATE", get_FINAL_DAMAGE_MITIGATION_RATE, null);
		L.RegVar("PVE_HURT_MITIGATION", get_PVE_HURT_MITIGATION, null);
		L.RegVar("PVE_HURT_MITIGATION_RATE", get_PVE_HURT_MITIGATION_RATE, null);
		L.RegVar("PVP_HURT_MITIGATION", get_PVP_HURT_MITIGATION, null);
		L.RegVar("PVP_HURT_MITIGATION_RATE", get_PVP_HURT_MITIGATION_RATE, null);
		L.RegVar("FIVE_ELEMENTS_DEFENSE", get_FIVE_ELEMENTS_DEFENSE, null);
		L.RegVar("HEALTH_RECOVER", get_HEALTH_RECOVER, null);
		L.RegVar("HEALTH_RECOVER_RATE", get_HEALTH_RECOVER_RATE, null);
		L.RegVar("DAMAGE_REBOUND", get_DAMAGE_REBOUND, null);
		L.RegVar("DAMAGE_REBOUND_RATE", get_DAMAGE_REBOUND_RATE, null);
		L.RegVar("CURRENT_HP", get_CURRENT_HP, null);
		L.RegVar("BASE_CRITICAL_RATE", get_BASE_CRITICAL_RATE, null);
		L.RegVar("DROP_RATE", get_DROP_RATE, null);
		L.RegVar("EXP_PLUS_RATE", get_EXP_PLUS_RATE, null);
		L.RegVar("STOIC", get_STOIC, null);
		L.RegVar("KILL_MONSTER_EXP_RATE", get_KILL_MONSTER_EXP_RATE, null);
		// The START and END markers are registered like any other member, so Lua sees them as
		// ordinary enum values and can compare against them. Only their position in this list
		// shows them as bounds for the defender block.
		L.RegVar("DEFFERENDER_PROPERTY_END", get_DEFFERENDER_PROPERTY_END, null);
		// The attacker block starts here and runs to ATTACKER_PROPERTY_END. Inserting a new
		// attacker property means adding both a RegVar line inside this range and a getter below.
		L.RegVar("ATTACKER_PROPERTY_START", get_ATTACKER_PROPERTY_START, null);
		L.RegVar("ATTACK", get_ATTACK, null);
		L.RegVar("SUNDER_ARMOR", get_SUNDER_ARMOR, null);
		L.RegVar("HIT", get_HIT, null);
		L.RegVar("HIT_RATE", get_HIT_RATE, null);
		L.RegVar("CRITICAL", get_CRITICAL, null);
		L.RegVar("CRITICAL_RATE", get_CRITICAL_RATE, null);
		L.RegVar("CRITICAL_HURT_RATE", get_CRITICAL_HURT_RATE, null);
		L.RegVar("HEART_RATE", get_HEART_RATE, null);
		L.RegVar("HEART_DAMAGE_RATE", get_HEART_DAMAGE_RATE, null);
		L.RegVar("BLOCK_DAMAGE", get_BLOCK_DAMAGE, null);
		L.RegVar("BLOCK_PENETRATE_RATE", get_BLOCK_PENETRATE_RATE, null);
		L.RegVar("UN_ARMOR", get_UN_ARMOR, null);
		L.RegVar("HURT_DEEPEN", get_HURT_DEEPEN, null);
		L.RegVar("HURT_DEEPEN_RATE", get_HURT_DEEPEN_RATE, null);
		L.RegVar("SKILL_HURT_RATE", get_SKILL_HURT_RATE, null);
		L.RegVar("FINAL_DAMAGE", get_FINAL_DAMAGE, null);
		L.RegVar("FINAL_DAMAGE_RATE", get_FINAL_DAMAGE_RATE, null);
		L.RegVar("PVE_HURT_UPPER", get_PVE_HURT_UPPER, null);
		L.RegVar("PVE_HURT_UPPER_RATE", get_PVE_HURT_UPPER_RATE, null);
		L.RegVar("PVP_HURT_UPPER", get_PVP_HURT_UPPER, null);
		L.RegVar("PVP_HURT_UPPER_RATE", get_PVP_HURT_UPPER_RATE, null);
		L.RegVar("FIVE_ELEMENTS_ATTACK", get_FIVE_ELEMENTS_ATTACK, null);
		L.RegVar("HEALTH_DEDUCT", get_HEALTH_DEDUCT, null);
		L.RegVar("HEALTH_DEDUCT_RATE", get_HEALTH_DEDUCT_RATE, null);
		L.RegVar("BLOOD_SUCKING", get_BLOOD_SUCKING, null);
		L.RegVar("BLOOD_SUCKING_RATE", get_BLOOD_SUCKING_RATE, null);
		L.RegVar("ATTACKER_PROPERTY_END", get_ATTACKER_PROPERTY_END, null);
		// The system block, like the others, is bounded by its own START and END entries. Names in
		// it are exposed exactly as spelled, underscores included.
		L.RegVar("SYSTEM_PROPERTY_START", get_SYSTEM_PROPERTY_START, null);
		L.RegVar("BASE_HP_RATE", get_BASE_HP_RATE, null);
		L.RegVar("BASE_ATTACK_RATE", get_BASE_ATTACK_RATE, null);
		L.RegVar("BASE_SUNDER_ARMOR_RATE", get_BASE_SUNDER_ARMOR_RATE, null);
		L.RegVar("BASE_DODGE_RATE", get_BASE_DODGE_RATE, null);
		L.RegVar("F_J_HP_RATE", get_F_J_HP_RATE, null);
		L.RegVar("F_J_DODGE_RATE", get_F_J_DODGE_RATE, null);
		L.RegVar("WEAPON_ATTACK_RATE", get_WEAPON_ATTACK_RATE, null);
		// The Lua key keeps the doubled underscore of the C# member. Lua code must use that exact
		// spelling, because a key with one underscore is a different name that this table does not
		// define.
		L.RegVar("WEAPON__SUNDER_ARMOR_RATE", get_WEAPON__SUNDER_ARMOR_RATE, null);
		L.RegVar("X_Q_ATTACK_RATE", get_X_Q_ATTACK_RATE, null);
		L.RegVar("SYSTEM_PROPERTY_END", get_SYSTEM_PROPERTY_END, null);
		// The mover block holds a single property, BASE_SPEED, between its two markers.
		L.RegVar("MOVER_PROPERTY_START", get_MOVER_PROPERTY_START, null);
		L.RegVar("BASE_SPEED", get_BASE_SPEED, null);
		L.RegVar("MOVER_PROPERTY_END", get_MOVER_PROPERTY_END, null);
		// The effect block likewise holds only UNYIELDING_MIS_HURT_RATE between its markers.
		L.RegVar("EFFECT_PROPERTY_START", get_EFFECT_PROPERTY_START, null);
		L.RegVar("UNYIELDING_MIS_HURT_RATE", get_UNYIELDING_MIS_HURT_RATE, null);
		L.RegVar("EFFECT_PROPERTY_END", get_EFFECT_PROPERTY_END, null);
		// GOODEVIL through SKILLEXP come after EFFECT_PROPERTY_END and sit inside no START/END
		// pair in this list. A range check against any marker pair here will not include them.
		L.RegVar("GOODEVIL", get_GOODEVIL, null);
		L.RegVar("TRANSFERLEVEL", get_TRANSFERLEVEL, null);
		L.RegVar("LEVEL", get_LEVEL, null);
		L.RegVar("CULTIVATION", get_CULTIVATION, null);
		L.RegVar("EXP", get_EXP, null);
		L.RegVar("FIGHTPOWER", get_FIGHTPOWER, null);
		L.RegVar("SKILLEXP", get_SKILLEXP, null);
		// Registered as a function rather than a variable, so Lua calls it with a numeric argument
		// and gets the enum value back. This is the only member in the table that takes input.
		L.RegFunction("IntToEnum", IntToEnum);
		// Closes the table opened by BeginEnum. Leaving it out would leave the registration
		// incomplete, and any RegVar placed after it would not belong to this enum.
		L.EndEnum();
	}

	/// <summary>
	/// The attribute lets the static method serve as a native callback under ahead-of-time
	/// compilation, where a plain managed delegate cannot be handed to the Lua runtime. Every
	/// callback in this class carries it for the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DEFFERENDER_PROPERTY_START(IntPtr L)
	{
		// Pushes the enum value itself rather than its integer, so Lua receives the same
		// representation that IntToEnum produces.
		ToLua.Push(L, Tower.CDefender.EPropertyType.DEFFERENDER_PROPERTY_START);
		// The return value tells Lua how many results were pushed. It must match the single Push
		// above, or Lua would read a wrong number of values from the stack.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HP(IntPtr L)
	{
		// Every getter below follows this same pattern of one Push and a return of 1. It ignores
		// any arguments Lua passes and reads no state, so it gives the same result on each access.
		ToLua.Push(L, Tower.CDefender.EPropertyType.HP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DEFENSE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.DEFENSE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DODGE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.DODGE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DODGE_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.DODGE_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CRITICAL_RESIST(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.CRITICAL_RESIST);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CRITICAL_RESIST_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.CRITICAL_RESIST_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CRITICAL_HURT_MITIGATION_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.CRITICAL_HURT_MITIGATION_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HEART_RESIST_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.HEART_RESIST_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HEART_HURT_MITIGATION_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.HEART_HURT_MITIGATION_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BLOCK_MITIGATION(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.BLOCK_MITIGATION);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BLOCK_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.BLOCK_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ARMOR(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.ARMOR);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HURT_MITIGATION(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.HURT_MITIGATION);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HURT_MITIGATION_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.HURT_MITIGATION_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SKILL_HURT_MITIGATION_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.SKILL_HURT_MITIGATION_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FINAL_DAMAGE_MITIGATION(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.FINAL_DAMAGE_MITIGATION);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FINAL_DAMAGE_MITIGATION_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.FINAL_DAMAGE_MITIGATION_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PVE_HURT_MITIGATION(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.PVE_HURT_MITIGATION);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PVE_HURT_MITIGATION_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.PVE_HURT_MITIGATION_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PVP_HURT_MITIGATION(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.PVP_HURT_MITIGATION);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PVP_HURT_MITIGATION_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.PVP_HURT_MITIGATION_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FIVE_ELEMENTS_DEFENSE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.FIVE_ELEMENTS_DEFENSE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HEALTH_RECOVER(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.HEALTH_RECOVER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HEALTH_RECOVER_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.HEALTH_RECOVER_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DAMAGE_REBOUND(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.DAMAGE_REBOUND);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DAMAGE_REBOUND_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.DAMAGE_REBOUND_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CURRENT_HP(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.CURRENT_HP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BASE_CRITICAL_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.BASE_CRITICAL_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DROP_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.DROP_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EXP_PLUS_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.EXP_PLUS_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_STOIC(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.STOIC);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KILL_MONSTER_EXP_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.KILL_MONSTER_EXP_RATE);
		return 1;
	}

	/// <summary>
	/// Pushes the end marker of the defender block. Any numeric meaning comes from the C# enum
	/// definition, not from this wrapper.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DEFFERENDER_PROPERTY_END(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.DEFFERENDER_PROPERTY_END);
		return 1;
	}

	/// <summary>
	/// Start marker of the attacker block; like every marker getter it is read-only and pushed the
	/// same way as a real property.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ATTACKER_PROPERTY_START(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.ATTACKER_PROPERTY_START);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ATTACK(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.ATTACK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SUNDER_ARMOR(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.SUNDER_ARMOR);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HIT(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.HIT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HIT_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.HIT_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CRITICAL(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.CRITICAL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CRITICAL_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.CRITICAL_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CRITICAL_HURT_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.CRITICAL_HURT_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HEART_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.HEART_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HEART_DAMAGE_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.HEART_DAMAGE_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BLOCK_DAMAGE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.BLOCK_DAMAGE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BLOCK_PENETRATE_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.BLOCK_PENETRATE_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UN_ARMOR(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.UN_ARMOR);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HURT_DEEPEN(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.HURT_DEEPEN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HURT_DEEPEN_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.HURT_DEEPEN_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SKILL_HURT_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.SKILL_HURT_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FINAL_DAMAGE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.FINAL_DAMAGE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FINAL_DAMAGE_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.FINAL_DAMAGE_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PVE_HURT_UPPER(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.PVE_HURT_UPPER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PVE_HURT_UPPER_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.PVE_HURT_UPPER_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PVP_HURT_UPPER(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.PVP_HURT_UPPER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PVP_HURT_UPPER_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.PVP_HURT_UPPER_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FIVE_ELEMENTS_ATTACK(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.FIVE_ELEMENTS_ATTACK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HEALTH_DEDUCT(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.HEALTH_DEDUCT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HEALTH_DEDUCT_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.HEALTH_DEDUCT_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BLOOD_SUCKING(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.BLOOD_SUCKING);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BLOOD_SUCKING_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.BLOOD_SUCKING_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ATTACKER_PROPERTY_END(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.ATTACKER_PROPERTY_END);
		return 1;
	}

	/// <summary>
	/// Start marker of the system block; the members read through the getters that follow are
	/// BASE_HP_RATE through X_Q_ATTACK_RATE.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SYSTEM_PROPERTY_START(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.SYSTEM_PROPERTY_START);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BASE_HP_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.BASE_HP_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BASE_ATTACK_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.BASE_ATTACK_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BASE_SUNDER_ARMOR_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.BASE_SUNDER_ARMOR_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BASE_DODGE_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.BASE_DODGE_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_F_J_HP_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.F_J_HP_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_F_J_DODGE_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.F_J_DODGE_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WEAPON_ATTACK_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.WEAPON_ATTACK_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WEAPON__SUNDER_ARMOR_RATE(IntPtr L)
	{
		// Reads the C# member with the doubled underscore, matching the Lua key registered for it
		// in Register.
		ToLua.Push(L, Tower.CDefender.EPropertyType.WEAPON__SUNDER_ARMOR_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_X_Q_ATTACK_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.X_Q_ATTACK_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SYSTEM_PROPERTY_END(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.SYSTEM_PROPERTY_END);
		return 1;
	}

	/// <summary>
	/// Start marker of the mover block, whose only member is read by the BASE_SPEED getter below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MOVER_PROPERTY_START(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.MOVER_PROPERTY_START);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BASE_SPEED(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.BASE_SPEED);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MOVER_PROPERTY_END(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.MOVER_PROPERTY_END);
		return 1;
	}

	/// <summary>
	/// Start marker of the effect block, which holds just UNYIELDING_MIS_HURT_RATE before its end
	/// marker.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EFFECT_PROPERTY_START(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.EFFECT_PROPERTY_START);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNYIELDING_MIS_HURT_RATE(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.UNYIELDING_MIS_HURT_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EFFECT_PROPERTY_END(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.EFFECT_PROPERTY_END);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GOODEVIL(IntPtr L)
	{
		// From here to SKILLEXP the getters push values that follow the last block marker, so no
		// START/END comparison covers them.
		ToLua.Push(L, Tower.CDefender.EPropertyType.GOODEVIL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TRANSFERLEVEL(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.TRANSFERLEVEL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LEVEL(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.LEVEL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CULTIVATION(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.CULTIVATION);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EXP(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.EXP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FIGHTPOWER(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.FIGHTPOWER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SKILLEXP(IntPtr L)
	{
		ToLua.Push(L, Tower.CDefender.EPropertyType.SKILLEXP);
		return 1;
	}

	/// <summary>
	/// Converts a Lua number into an EPropertyType. It is the inverse direction of the getters and
	/// is useful when Lua holds a raw integer, such as one read from data.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Reads stack slot 1, the first argument. By the Lua C API, a non-numeric or missing
		// argument reads as 0. The double is cast to int, which truncates toward zero: 3.9 becomes
		// 3 and -2.7 becomes -2. A value outside the int range gives an unspecified result under
		// C# conversion rules.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// A C# cast from int to an enum performs no range check. An integer with no named member,
		// for example one past the last value, still yields an EPropertyType carrying that raw
		// number instead of an error.
		Tower.CDefender.EPropertyType o = (Tower.CDefender.EPropertyType)arg0;
		// Pushes the converted value in the same form as the getters, so a result from IntToEnum
		// compares like a member read directly from the table.
		ToLua.Push(L, o);
		// One result is returned to Lua, the enum value pushed above; the argument stays in slot 1
		// and does not count as a result.
		return 1;
	}
}
