using System;
using LuaInterface;

/// <summary>
/// Lua binding for OtherMsgHandler, the world-server queue (CMapService connects it): Lua takes its
/// own messages (connect/disconnect 1007/1008 and ids whose hundreds digit is 2) with GetMessage
/// every frame, in the form MessageHandleWrap gives it. Each callback returns how many values it
/// left on the Lua stack.
/// </summary>
public class OtherMsgHandlerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(OtherMsgHandler), typeof(System.Object), null);
		L.RegFunction("GetInstance", GetInstance);
		L.RegFunction("GetMessage", GetMessage);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetInstance(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 0);
			ToLua.PushObject(L, OtherMsgHandler.GetInstance());
			return 1;
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMessage(IntPtr L)
	{
		int returnValue;

		try
		{
			ToLua.CheckArgsCount(L, 6);
			OtherMsgHandler otherMsgHandler = (OtherMsgHandler)ToLua.CheckObject(L, 1, typeof(OtherMsgHandler));
			return MessageHandleWrap.PushMessage(L, otherMsgHandler.GetMessage);
		}
		catch (Exception ex)
		{
			returnValue = LuaDLL.toluaL_exception(L, ex, null);
		}

		return returnValue;
	}
}
