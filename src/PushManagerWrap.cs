/*
 * Exposes PushManager to Lua through the ToLua binding layer. Register declares the class with
 * MonoBehaviour as its base and maps each Lua name to a static callback. Each callback reads its
 * arguments from the Lua stack, with the PushManager instance at index 1, calls the matching C#
 * method and returns how many values it pushed back. Exceptions thrown inside the callbacks that
 * have a try block are caught and passed to toluaL_exception rather than escaping into native
 * code.
 */
using System;
using LuaInterface;

public class PushManagerWrap
{
	public static void Register(LuaState L)
	{
		// The RegFunction calls attach to the class opened by BeginClass, so they must stay
		// between it and EndClass.
		L.BeginClass(typeof(PushManager), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("NotificationMessage", new LuaCSFunction(PushManagerWrap.NotificationMessage));
		L.RegFunction("IOSNotificationMessage", new LuaCSFunction(PushManagerWrap.IOSNotificationMessage));
		L.RegFunction("GetDeviceToken", new LuaCSFunction(PushManagerWrap.GetDeviceToken));
		L.RegFunction("AddNotificationMessage", new LuaCSFunction(PushManagerWrap.AddNotificationMessage));
		L.RegFunction("__eq", new LuaCSFunction(PushManagerWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(PushManagerWrap.Lua_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int NotificationMessage(IntPtr L)
	{
		try
		{
			// Five stack slots are required: the instance plus four arguments, which a colon call
			// from Lua supplies.
			ToLua.CheckArgsCount(L, 5);
			PushManager pushManager = (PushManager)ToLua.CheckObject(L, 1, typeof(PushManager));
			string text = ToLua.CheckString(L, 2);
			// The cast truncates the Lua number toward zero, so 2.9 becomes 2 and -1.5 becomes -1.
			int delaySecond = (int)LuaDLL.luaL_checknumber(L, 3);
			int minPCount = (int)LuaDLL.luaL_checknumber(L, 4);
			bool value = LuaDLL.luaL_checkboolean(L, 5);
			pushManager.NotificationMessage(text, delaySecond, minPCount, value);
			// Zero results, since nothing was pushed back to Lua.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int IOSNotificationMessage(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			PushManager pushManager = (PushManager)ToLua.CheckObject(L, 1, typeof(PushManager));
			string content = ToLua.CheckString(L, 2);
			// Slot 3 must hold a DateTime userdata; a plain Lua number or string fails
			// CheckObject.
			DateTime dateTime = (DateTime)ToLua.CheckObject(L, 3, typeof(DateTime));
			bool value = LuaDLL.luaL_checkboolean(L, 4);            
            pushManager.IOSNotificationMessage(content, dateTime, value);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetDeviceToken(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			PushManager pushManager = (PushManager)ToLua.CheckObject(L, 1, typeof(PushManager));
			string deviceToken = pushManager.GetDeviceToken();
			LuaDLL.lua_pushstring(L, deviceToken);
			// One result, the token string, is left on the stack.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int AddNotificationMessage(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 5);
			PushManager pushManager = (PushManager)ToLua.CheckObject(L, 1, typeof(PushManager));
			string text = ToLua.CheckString(L, 2);
			int delaySecond = (int)LuaDLL.luaL_checknumber(L, 3);
			int minPCount = (int)LuaDLL.luaL_checknumber(L, 4);
			bool value = LuaDLL.luaL_checkboolean(L, 5);
			pushManager.AddNotificationMessage(text, delaySecond, minPCount, value);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so a non-UnityEngine.Object argument throws on the cast
			// and is reported through the catch.
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == is used, so a destroyed object compares equal to nil.
			bool value = x == y;
			LuaDLL.lua_pushboolean(L, value);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		// Without a try block, a null value yields a Lua nil rather than an error.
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
