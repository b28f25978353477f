using System;
using LuaInterface;

/// <summary>
/// Lua binding for MessageHandle, the game-server queue: Lua connects with BeginConnect(ip, port)
/// and takes its own messages (connect/disconnect 1000/1001 and ids whose hundreds digit is 2) with
/// GetMessage every frame. Each callback returns how many values it left on the Lua stack.
/// </summary>
public class MessageHandleWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(MessageHandle), typeof(System.Object), null);
		L.RegFunction("GetInstance", GetInstance);
		L.RegFunction("BeginConnect", BeginConnect);
		L.RegFunction("GetMessage", GetMessage);
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetInstance(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 0);
			ToLua.PushObject(L, MessageHandle.GetInstance());
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int BeginConnect(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 3);
			MessageHandle messageHandle = (MessageHandle)ToLua.CheckObject(L, 1, typeof(MessageHandle));
			string ip = ToLua.CheckString(L, 2);
			// The number is truncated toward zero.
			int port = (int)LuaDLL.luaL_checknumber(L, 3);
			messageHandle.BeginConnect(ip, port);
			return 0;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	/// <summary>
	/// The out parameters take a placeholder each on the Lua side and come back as results:
	/// local id, code, content, len = handle:GetMessage(nil, nil, nil, nil, false).
	/// id 0 means nothing for that side; content is a byte string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMessage(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 6);
			MessageHandle messageHandle = (MessageHandle)ToLua.CheckObject(L, 1, typeof(MessageHandle));
			return PushMessage(L, messageHandle.GetMessage);
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	internal delegate void MessageGetter(out int id, out int code, out object content, out int len, bool toSharp);

	/// <summary>
	/// Takes the next message for the side named by the sixth argument (toSharp) from a queue's
	/// GetMessage and pushes id, code, content and len; OtherMsgHandlerWrap shares it.
	/// </summary>
	internal static int PushMessage(IntPtr L, MessageGetter getMessage)
	{
		bool toSharp = LuaDLL.luaL_checkboolean(L, 6);
		int id;
		int code;
		object content;
		int len;
		getMessage(out id, out code, out content, out len, toSharp);
		LuaDLL.lua_pushinteger(L, id);
		LuaDLL.lua_pushinteger(L, code);
		ToLua.Push(L, content);
		LuaDLL.lua_pushinteger(L, len);
		return 4;
	}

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
}
