/*
 * Exposes the fields of LuaFramework.Main to Lua scripts through ToLua, so that scripts can read
 * and write them as properties of a bound MonoBehaviour. Register declares the class to the
 * LuaState and attaches equality, string conversion and one getter/setter pair per field. Each
 * instance accessor takes the object from stack slot 1 and casts it to Main. A getter pushes one
 * value; a setter reads slot 2 and assigns it. Any exception becomes a Lua error through
 * toluaL_exception. m_ConfForLua is static, so its accessors never read an instance.
 */
using System;
using LuaInterface;

public class LuaFramework_MainWrap
{
	/// <summary>
	/// Must run between the LuaState's binder setup and script use. BeginClass names MonoBehaviour
	/// as the base, so inherited members resolve through the base class's own wrapper. Every RegVar
	/// pairs a getter with a setter. The Lua field names match the C# field names exactly.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.Main), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("__eq", new LuaCSFunction(LuaFramework_MainWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(LuaFramework_MainWrap.Lua_ToString));
		L.RegVar("m_Chanel", new LuaCSFunction(LuaFramework_MainWrap.get_m_Chanel), new LuaCSFunction(LuaFramework_MainWrap.set_m_Chanel));
		L.RegVar("m_BundleMode", new LuaCSFunction(LuaFramework_MainWrap.get_m_BundleMode), new LuaCSFunction(LuaFramework_MainWrap.set_m_BundleMode));
		L.RegVar("m_UpdateMode", new LuaCSFunction(LuaFramework_MainWrap.get_m_UpdateMode), new LuaCSFunction(LuaFramework_MainWrap.set_m_UpdateMode));
		L.RegVar("m_FirstGameIndex", new LuaCSFunction(LuaFramework_MainWrap.get_m_FirstGameIndex), new LuaCSFunction(LuaFramework_MainWrap.set_m_FirstGameIndex));
		L.RegVar("m_AppstoreId", new LuaCSFunction(LuaFramework_MainWrap.get_m_AppstoreId), new LuaCSFunction(LuaFramework_MainWrap.set_m_AppstoreId));
		L.RegVar("m_AppstorePayId", new LuaCSFunction(LuaFramework_MainWrap.get_m_AppstorePayId), new LuaCSFunction(LuaFramework_MainWrap.set_m_AppstorePayId));
		L.RegVar("m_LoadOrder", new LuaCSFunction(LuaFramework_MainWrap.get_m_LoadOrder), new LuaCSFunction(LuaFramework_MainWrap.set_m_LoadOrder));
		L.RegVar("m_RemovePortal", new LuaCSFunction(LuaFramework_MainWrap.get_m_RemovePortal), new LuaCSFunction(LuaFramework_MainWrap.set_m_RemovePortal));
		L.RegVar("m_ConfForLua", new LuaCSFunction(LuaFramework_MainWrap.get_m_ConfForLua), new LuaCSFunction(LuaFramework_MainWrap.set_m_ConfForLua));
		L.EndClass();
	}

	/// <summary>
	/// Backs Lua's == for two Main userdata. The comparison goes through UnityEngine.Object's
	/// overloaded ==, so a destroyed object compares equal to a null reference rather than by
	/// reference alone.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		try
		{
			// Raises a Lua error unless exactly two arguments are on the stack. This guards the
			// reads of slots 1 and 2 below.
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object first = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object second = (UnityEngine.Object)ToLua.ToObject(L, 2);
			LuaDLL.lua_pushboolean(L, first == second);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Has no try/catch, unlike the accessors. A null object yields nil instead of an error, so
	/// tostring on a released wrapper prints nil.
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

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_Chanel(IntPtr L)
	{
		// Declared before the try so the catch can tell which failure happened. If obj is still
		// null, the cast and field read threw NullReferenceException, and the error is reported as
		// indexing a nil value. Otherwise the exception's own message is passed on. Every instance
		// accessor below follows this pattern.
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			string m_Chanel = ((LuaFramework.Main)obj).m_Chanel;
			LuaDLL.lua_pushstring(L, m_Chanel);
			// Returning 1 tells Lua that one result, the pushed string, is on the stack.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index m_Chanel on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_BundleMode(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.BundleMode m_BundleMode = ((LuaFramework.Main)obj).m_BundleMode;
			// The value is boxed as Enum so that ToLua's enum overload of Push is chosen. Lua
			// therefore receives an enum userdata rather than a plain number.
			ToLua.Push(L, (Enum)m_BundleMode);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index m_BundleMode on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_UpdateMode(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateMode m_UpdateMode = ((LuaFramework.Main)obj).m_UpdateMode;
			ToLua.Push(L, (Enum)m_UpdateMode);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index m_UpdateMode on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_FirstGameIndex(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			int m_FirstGameIndex = ((LuaFramework.Main)obj).m_FirstGameIndex;
			// The int is pushed as a Lua integer, so for example 3 reads back in Lua as 3, not as
			// a table or userdata.
			LuaDLL.lua_pushinteger(L, m_FirstGameIndex);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index m_FirstGameIndex on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_AppstoreId(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			string m_AppstoreId = ((LuaFramework.Main)obj).m_AppstoreId;
			LuaDLL.lua_pushstring(L, m_AppstoreId);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index m_AppstoreId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_AppstorePayId(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			string m_AppstorePayId = ((LuaFramework.Main)obj).m_AppstorePayId;
			LuaDLL.lua_pushstring(L, m_AppstorePayId);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index m_AppstorePayId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_LoadOrder(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			string m_LoadOrder = ((LuaFramework.Main)obj).m_LoadOrder;
			LuaDLL.lua_pushstring(L, m_LoadOrder);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index m_LoadOrder on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_RemovePortal(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			int m_RemovePortal = ((LuaFramework.Main)obj).m_RemovePortal;
			LuaDLL.lua_pushinteger(L, m_RemovePortal);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index m_RemovePortal on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// m_ConfForLua is a static field, so no instance is fetched from slot 1 and there is no error
	/// handling. The value is pushed whether it was called on an instance or not.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_ConfForLua(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, LuaFramework.Main.m_ConfForLua);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_Chanel(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.Main main = (LuaFramework.Main)obj;
			// Slot 2 holds the value assigned in Lua (obj.m_Chanel = value). CheckString raises a
			// Lua error when that value is not a string. Returning 0 means the setter pushes
			// nothing back.
			string m_Chanel = ToLua.CheckString(L, 2);
			main.m_Chanel = m_Chanel;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index m_Chanel on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_BundleMode(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.Main main = (LuaFramework.Main)obj;
			// CheckObject validates slot 2 against the BundleMode type before the cast. A value of
			// another type fails there and is reported through the catch below, not by the
			// unboxing cast.
			LuaFramework.BundleMode m_BundleMode = (LuaFramework.BundleMode)ToLua.CheckObject(L, 2, typeof(LuaFramework.BundleMode));
			main.m_BundleMode = m_BundleMode;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index m_BundleMode on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_UpdateMode(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.Main main = (LuaFramework.Main)obj;
			LuaFramework.UpdateMode m_UpdateMode = (LuaFramework.UpdateMode)ToLua.CheckObject(L, 2, typeof(LuaFramework.UpdateMode));
			main.m_UpdateMode = m_UpdateMode;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index m_UpdateMode on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_FirstGameIndex(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.Main main = (LuaFramework.Main)obj;
			// Lua numbers arrive as doubles, and the cast to int truncates toward zero, so 2.9
			// becomes 2 and -1.5 becomes -1. luaL_checknumber raises a Lua error for non-numeric
			// values.
			int m_FirstGameIndex = (int)LuaDLL.luaL_checknumber(L, 2);
			main.m_FirstGameIndex = m_FirstGameIndex;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index m_FirstGameIndex on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_AppstoreId(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.Main main = (LuaFramework.Main)obj;
			string m_AppstoreId = ToLua.CheckString(L, 2);
			main.m_AppstoreId = m_AppstoreId;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index m_AppstoreId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_AppstorePayId(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.Main main = (LuaFramework.Main)obj;
			string m_AppstorePayId = ToLua.CheckString(L, 2);
			main.m_AppstorePayId = m_AppstorePayId;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index m_AppstorePayId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_LoadOrder(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.Main main = (LuaFramework.Main)obj;
			string m_LoadOrder = ToLua.CheckString(L, 2);
			main.m_LoadOrder = m_LoadOrder;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index m_LoadOrder on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_RemovePortal(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.Main main = (LuaFramework.Main)obj;
			// The same truncating conversion as m_FirstGameIndex: assigning 4.7 from Lua stores 4.
			int m_RemovePortal = (int)LuaDLL.luaL_checknumber(L, 2);
			main.m_RemovePortal = m_RemovePortal;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index m_RemovePortal on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Only slot 2 is read; slot 1 is ignored because the field is static. The catch passes null as
	/// the message because there is no instance whose absence could explain the failure.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_ConfForLua(IntPtr L)
	{
		try
		{
			string m_ConfForLua = ToLua.CheckString(L, 2);
			LuaFramework.Main.m_ConfForLua = m_ConfForLua;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
}
