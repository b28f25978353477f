/*
 * Exposes ZUIRawImage to Lua through the tolua binding layer. Register declares the class with
 * UnityEngine.UI.RawImage as its base and maps two methods, equality, string conversion and
 * fifteen properties to the static callbacks below. Each callback receives the raw Lua state,
 * reads its arguments from stack slots (slot 1 is the instance, slot 2 the argument or new value),
 * calls the matching ZUIRawImage member, pushes any result, and returns how many values it pushed.
 * Failures inside the try blocks are reported to Lua as errors through toluaL_exception rather
 * than escaping into native code. Register has to run during binder setup before Lua code can use
 * ZUIRawImage.
 */
using System;
using LuaInterface;

public class ZUIRawImageWrap
{
	public ZUIRawImageWrap()
	{
	}

	public static void Register(LuaState L)
	{
		// Naming RawImage as the base type makes the Lua side treat ZUIRawImage as derived from
		// it, so only members declared on ZUIRawImage need registering here; everything registered
		// until EndClass belongs to this class.
		L.BeginClass(typeof(ZUIRawImage), typeof(UnityEngine.UI.RawImage));
		L.RegFunction("ResetRender", new LuaCSFunction(ZUIRawImageWrap.ResetRender));
		L.RegFunction("Copy", new LuaCSFunction(ZUIRawImageWrap.Copy));
		// __eq and __tostring are Lua metamethod names, so the == operator between two wrapped
		// objects and tostring() on one route to op_Equality and Lua_ToString.
		L.RegFunction("__eq", new LuaCSFunction(ZUIRawImageWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ZUIRawImageWrap.Lua_ToString));
		// Each RegVar pairs a getter and a setter under one Lua field name: reading
		// obj.DefaultShaderName runs the getter, and assigning to it runs the setter with the new
		// value in slot 2.
		L.RegVar("DefaultShaderName", new LuaCSFunction(ZUIRawImageWrap.get_DefaultShaderName), new LuaCSFunction(ZUIRawImageWrap.set_DefaultShaderName));
		L.RegVar("createRenderTexture", new LuaCSFunction(ZUIRawImageWrap.get_createRenderTexture), new LuaCSFunction(ZUIRawImageWrap.set_createRenderTexture));
		L.RegVar("createRTWhenStartOrEnable", new LuaCSFunction(ZUIRawImageWrap.get_createRTWhenStartOrEnable), new LuaCSFunction(ZUIRawImageWrap.set_createRTWhenStartOrEnable));
		L.RegVar("sharedRTName", new LuaCSFunction(ZUIRawImageWrap.get_sharedRTName), new LuaCSFunction(ZUIRawImageWrap.set_sharedRTName));
		L.RegVar("RenderCamera", new LuaCSFunction(ZUIRawImageWrap.get_RenderCamera), new LuaCSFunction(ZUIRawImageWrap.set_RenderCamera));
		L.RegVar("RenderTextureSize", new LuaCSFunction(ZUIRawImageWrap.get_RenderTextureSize), new LuaCSFunction(ZUIRawImageWrap.set_RenderTextureSize));
		L.RegVar("RenderText", new LuaCSFunction(ZUIRawImageWrap.get_RenderText), new LuaCSFunction(ZUIRawImageWrap.set_RenderText));
		L.RegVar("useFade", new LuaCSFunction(ZUIRawImageWrap.get_useFade), new LuaCSFunction(ZUIRawImageWrap.set_useFade));
		L.RegVar("horStart", new LuaCSFunction(ZUIRawImageWrap.get_horStart), new LuaCSFunction(ZUIRawImageWrap.set_horStart));
		L.RegVar("horEnd", new LuaCSFunction(ZUIRawImageWrap.get_horEnd), new LuaCSFunction(ZUIRawImageWrap.set_horEnd));
		L.RegVar("verStart", new LuaCSFunction(ZUIRawImageWrap.get_verStart), new LuaCSFunction(ZUIRawImageWrap.set_verStart));
		L.RegVar("verEnd", new LuaCSFunction(ZUIRawImageWrap.get_verEnd), new LuaCSFunction(ZUIRawImageWrap.set_verEnd));
		L.RegVar("Gray", new LuaCSFunction(ZUIRawImageWrap.get_Gray), new LuaCSFunction(ZUIRawImageWrap.set_Gray));
		L.RegVar("Blur", new LuaCSFunction(ZUIRawImageWrap.get_Blur), new LuaCSFunction(ZUIRawImageWrap.set_Blur));
		L.RegVar("RenderQueue", new LuaCSFunction(ZUIRawImageWrap.get_RenderQueue), new LuaCSFunction(ZUIRawImageWrap.set_RenderQueue));
		// EndClass closes the registration opened by BeginClass, and the two calls have to stay
		// paired.
		L.EndClass();
	}

	/// <summary>
	/// Called from Lua as image:ResetRender(). Exactly one stack value, the instance, is accepted,
	/// so extra arguments make CheckArgsCount raise an error before ResetRender runs. It returns 0
	/// because nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ResetRender(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// CheckObject validates that slot 1 really holds a ZUIRawImage; a wrong type or nil
			// becomes a Lua error through the catch below.
			ZUIRawImage zUIRawImage = (ZUIRawImage)ToLua.CheckObject(L, 1, typeof(ZUIRawImage));
			zUIRawImage.ResetRender();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Called as target:Copy(source), where slot 1 is the instance that receives the call and slot
	/// 2 is another ZUIRawImage. Both slots are type-checked before ZUIRawImage.Copy is entered, so
	/// a wrong type in either slot ends in a Lua error and the target is left untouched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Copy(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ZUIRawImage zUIRawImage = (ZUIRawImage)ToLua.CheckObject(L, 1, typeof(ZUIRawImage));
			// Slot 2 is read with CheckUnityObject, the tolua helper for UnityEngine.Object
			// arguments, rather than the CheckObject used for slot 1.
			ZUIRawImage raw = (ZUIRawImage)((object)ToLua.CheckUnityObject(L, 2, typeof(ZUIRawImage)));
			zUIRawImage.Copy(raw);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Both operands go through UnityEngine.Object's == operator, not plain reference equality. A
	/// destroyed component therefore compares equal to null, so a Lua comparison between a
	/// destroyed image and nil yields true. A value in either slot that is not a UnityEngine.Object
	/// fails the cast and is reported as a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object x2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool value = x == x2;
			LuaDLL.lua_pushboolean(L, value);
			// One boolean is pushed, hence the return of 1.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Unlike the other callbacks, this one has no try block. When slot 1 converts to null, it
	/// pushes nil instead of raising an error. Either branch pushes exactly one value, which is why
	/// it always returns 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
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

	/// <summary>
	/// Pattern shared by every get_ callback: obj is declared outside the try so that the catch can
	/// inspect it. If slot 1 is nil, obj stays null, the cast of null succeeds, and the member read
	/// throws; the catch then replaces the exception text with the nil-index message. If slot 1
	/// holds an object of another type, obj is not null, the cast throws, and that exception's own
	/// message is kept. Getters do not check the argument count and only read slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DefaultShaderName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			string defaultShaderName = zUIRawImage.DefaultShaderName;
			// The string is pushed as a Lua string, and the return of 1 tells Lua that one result
			// is on the stack.
			LuaDLL.lua_pushstring(L, defaultShaderName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index DefaultShaderName on a nil value");
		}
		return result;
	}

	/// <summary>
	/// The flag reaches Lua as a real boolean, so Lua code sees true or false rather than a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_createRenderTexture(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			bool createRenderTexture = zUIRawImage.createRenderTexture;
			LuaDLL.lua_pushboolean(L, createRenderTexture);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index createRenderTexture on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_createRTWhenStartOrEnable(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			bool createRTWhenStartOrEnable = zUIRawImage.createRTWhenStartOrEnable;
			LuaDLL.lua_pushboolean(L, createRTWhenStartOrEnable);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index createRTWhenStartOrEnable on a nil value");
		}
		return result;
	}

	/// <summary>
	/// The same single-value getter pattern, returning the stored name as a Lua string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_sharedRTName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			string sharedRTName = zUIRawImage.sharedRTName;
			LuaDLL.lua_pushstring(L, sharedRTName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index sharedRTName on a nil value");
		}
		return result;
	}

	/// <summary>
	/// ToLua.Push wraps the Camera so that Lua receives an object handle it can pass back to
	/// set_RenderCamera.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RenderCamera(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			UnityEngine.Camera renderCamera = zUIRawImage.RenderCamera;
			ToLua.Push(L, renderCamera);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index RenderCamera on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Vector2 is a struct, so Lua receives a copy. Changing x or y on the returned value does not
	/// affect the image until the whole vector is assigned back through set_RenderTextureSize.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RenderTextureSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			UnityEngine.Vector2 renderTextureSize = zUIRawImage.RenderTextureSize;
			ToLua.Push(L, renderTextureSize);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index RenderTextureSize on a nil value");
		}
		return result;
	}

	/// <summary>
	/// The RenderTexture held by the image is pushed as a Unity object handle, the same kind that
	/// set_RenderText accepts.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RenderText(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			UnityEngine.RenderTexture renderText = zUIRawImage.RenderText;
			ToLua.Push(L, renderText);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index RenderText on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_useFade(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			bool useFade = zUIRawImage.useFade;
			LuaDLL.lua_pushboolean(L, useFade);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index useFade on a nil value");
		}
		return result;
	}

	/// <summary>
	/// The float is widened to a Lua number. Every float value is exactly representable in that
	/// wider type, so reading it loses nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_horStart(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			float horStart = zUIRawImage.horStart;
			LuaDLL.lua_pushnumber(L, horStart);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index horStart on a nil value");
		}
		return result;
	}

	/// <summary>
	/// The same float-to-number path as horStart.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_horEnd(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			float horEnd = zUIRawImage.horEnd;
			LuaDLL.lua_pushnumber(L, horEnd);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index horEnd on a nil value");
		}
		return result;
	}

	/// <summary>
	/// The same float-to-number path as horStart.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_verStart(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			float verStart = zUIRawImage.verStart;
			LuaDLL.lua_pushnumber(L, verStart);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index verStart on a nil value");
		}
		return result;
	}

	/// <summary>
	/// The same float-to-number path as horStart.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_verEnd(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			float verEnd = zUIRawImage.verEnd;
			LuaDLL.lua_pushnumber(L, verEnd);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index verEnd on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Pushed as a boolean, like the other flag getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Gray(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			bool gray = zUIRawImage.Gray;
			LuaDLL.lua_pushboolean(L, gray);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Gray on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Pushed as a boolean, like the other flag getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Blur(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			bool blur = zUIRawImage.Blur;
			LuaDLL.lua_pushboolean(L, blur);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Blur on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Pushed with lua_pushinteger because the property is an int. Lua therefore gets a whole
	/// number, for example 3000, which set_RenderQueue accepts back unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RenderQueue(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			int renderQueue = zUIRawImage.RenderQueue;
			LuaDLL.lua_pushinteger(L, renderQueue);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index RenderQueue on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Pattern shared by every set_ callback: slot 1 is the instance and slot 2 is the value
	/// assigned in Lua. It returns 0 because nothing is pushed. The value is checked after the
	/// instance is fetched but before the assignment, so a wrong-typed value raises an error and
	/// leaves the property as it was. The catch distinguishes a nil instance from other failures in
	/// the same way as the getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_DefaultShaderName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// CheckString validates slot 2 as a string before it is stored.
			string defaultShaderName = ToLua.CheckString(L, 2);
			zUIRawImage.DefaultShaderName = defaultShaderName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index DefaultShaderName on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_createRenderTexture(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// luaL_checkboolean validates slot 2 as a boolean before the flag is changed.
			bool createRenderTexture = LuaDLL.luaL_checkboolean(L, 2);
			zUIRawImage.createRenderTexture = createRenderTexture;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index createRenderTexture on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_createRTWhenStartOrEnable(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// The same boolean check as set_createRenderTexture, applied to this flag.
			bool createRTWhenStartOrEnable = LuaDLL.luaL_checkboolean(L, 2);
			zUIRawImage.createRTWhenStartOrEnable = createRTWhenStartOrEnable;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index createRTWhenStartOrEnable on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_sharedRTName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// The same string check as set_DefaultShaderName.
			string sharedRTName = ToLua.CheckString(L, 2);
			zUIRawImage.sharedRTName = sharedRTName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index sharedRTName on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RenderCamera(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// CheckUnityObject requires slot 2 to hold a Camera; another Unity type fails here and
			// the old camera stays assigned.
			UnityEngine.Camera renderCamera = (UnityEngine.Camera)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Camera));
			zUIRawImage.RenderCamera = renderCamera;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index RenderCamera on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RenderTextureSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// Slot 2 is converted with ToVector2, which turns tolua's Lua-side vector
			// representation into a Unity Vector2. For example, a Lua vector with x=256 and y=128
			// becomes (256, 128).
			UnityEngine.Vector2 renderTextureSize = ToLua.ToVector2(L, 2);
			zUIRawImage.RenderTextureSize = renderTextureSize;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index RenderTextureSize on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RenderText(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// Slot 2 must hold a RenderTexture; the check runs before the assignment, so a
			// rejected value leaves RenderText unchanged.
			UnityEngine.RenderTexture renderText = (UnityEngine.RenderTexture)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.RenderTexture));
			zUIRawImage.RenderText = renderText;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index RenderText on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_useFade(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// The same boolean check as the other flag setters.
			bool useFade = LuaDLL.luaL_checkboolean(L, 2);
			zUIRawImage.useFade = useFade;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index useFade on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_horStart(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// luaL_checknumber returns a double, which is narrowed to float here. For example, 0.1
			// is stored as the nearest float, about 0.100000001, so reading it back through
			// get_horStart may not equal the Lua literal exactly.
			float horStart = (float)LuaDLL.luaL_checknumber(L, 2);
			zUIRawImage.horStart = horStart;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index horStart on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_horEnd(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// The same double-to-float narrowing as set_horStart.
			float horEnd = (float)LuaDLL.luaL_checknumber(L, 2);
			zUIRawImage.horEnd = horEnd;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index horEnd on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_verStart(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// The same double-to-float narrowing as set_horStart.
			float verStart = (float)LuaDLL.luaL_checknumber(L, 2);
			zUIRawImage.verStart = verStart;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index verStart on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_verEnd(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// The same double-to-float narrowing as set_horStart.
			float verEnd = (float)LuaDLL.luaL_checknumber(L, 2);
			zUIRawImage.verEnd = verEnd;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index verEnd on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Gray(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// The same boolean check as the other flag setters, here for the Gray flag.
			bool gray = LuaDLL.luaL_checkboolean(L, 2);
			zUIRawImage.Gray = gray;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Gray on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Blur(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// The same boolean check as the other flag setters, here for the Blur flag.
			bool blur = LuaDLL.luaL_checkboolean(L, 2);
			zUIRawImage.Blur = blur;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Blur on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RenderQueue(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ZUIRawImage zUIRawImage = (ZUIRawImage)obj;
			// The Lua number is read as a double, and the (int) cast truncates toward zero. For
			// example, 3000.9 becomes 3000 and -2.5 becomes -2, so fractional queue values are
			// silently dropped rather than rounded.
			int renderQueue = (int)LuaDLL.luaL_checknumber(L, 2);
			zUIRawImage.RenderQueue = renderQueue;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index RenderQueue on a nil value");
		}
		return result;
	}
}
