/*
 * Binds RectWebView to Lua. Register declares it as a MonoBehaviour subclass with one method,
 * LoadUrl, the equality and string metamethods, and three properties, Url, canvas_width and
 * canvas_height, each wired to a getter and a setter callback. The method callback validates the
 * instance with CheckObject. The property accessors fetch it with ToObject and a cast instead, so
 * a nil or wrong receiver surfaces as an exception in their catch blocks. Every callback returns
 * the number of values it left on the Lua stack.
 */
using System;
using LuaInterface;

public class RectWebViewWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(RectWebView), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("LoadUrl", new LuaCSFunction(RectWebViewWrap.LoadUrl));
		L.RegFunction("__eq", new LuaCSFunction(RectWebViewWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(RectWebViewWrap.Lua_ToString));
		// RegVar pairs a getter and a setter, so reading or assigning the field from Lua routes
		// through the get_ and set_ callbacks below.
		L.RegVar("Url", new LuaCSFunction(RectWebViewWrap.get_Url), new LuaCSFunction(RectWebViewWrap.set_Url));
		L.RegVar("canvas_width", new LuaCSFunction(RectWebViewWrap.get_canvas_width), new LuaCSFunction(RectWebViewWrap.set_canvas_width));
		L.RegVar("canvas_height", new LuaCSFunction(RectWebViewWrap.get_canvas_height), new LuaCSFunction(RectWebViewWrap.set_canvas_height));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LoadUrl(IntPtr L)
	{
		int result;
		try
		{
			// Two slots are required: the instance and the URL string.
			ToLua.CheckArgsCount(L, 2);
			RectWebView rectWebView = (RectWebView)ToLua.CheckObject(L, 1, typeof(RectWebView));
			string urlString = ToLua.CheckString(L, 2);
			rectWebView.LoadUrl(urlString);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Unity's == makes a destroyed object equal to nil, and a non-Object argument fails
			// the cast and is reported through the catch.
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

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		// A null receiver gives nil instead of raising an error.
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

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Url(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// If ToObject gives null for the receiver, casting null to RectWebView still succeeds,
			// so the failure comes from the property access and lands in the catch with obj still
			// null.
			obj = ToLua.ToObject(L, 1);
			RectWebView rectWebView = (RectWebView)obj;
			string url = rectWebView.Url;
			LuaDLL.lua_pushstring(L, url);
			result = 1;
		}
		catch (Exception e)
		{
			// The error text depends on whether a receiver was found: null gives a nil-index
			// message naming the property, otherwise the exception's own message is reported, for
			// example after a failed cast.
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Url on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_canvas_width(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RectWebView rectWebView = (RectWebView)obj;
			float canvas_width = rectWebView.canvas_width;
			// The float is widened to a double for Lua, so the value arrives unchanged.
			LuaDLL.lua_pushnumber(L, canvas_width);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index canvas_width on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_canvas_height(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RectWebView rectWebView = (RectWebView)obj;
			float canvas_height = rectWebView.canvas_height;
			LuaDLL.lua_pushnumber(L, canvas_height);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index canvas_height on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_Url(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RectWebView rectWebView = (RectWebView)obj;
			// The new value comes from slot 2, after the receiver in slot 1.
			string url = ToLua.CheckString(L, 2);
			rectWebView.Url = url;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Url on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_canvas_width(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RectWebView rectWebView = (RectWebView)obj;
			// The Lua double is narrowed to float here, so precision beyond a float is lost.
			float canvas_width = (float)LuaDLL.luaL_checknumber(L, 2);
			rectWebView.canvas_width = canvas_width;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index canvas_width on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_canvas_height(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RectWebView rectWebView = (RectWebView)obj;
			float canvas_height = (float)LuaDLL.luaL_checknumber(L, 2);
			rectWebView.canvas_height = canvas_height;
			// Setters push nothing, hence zero results.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index canvas_height on a nil value");
		}
		return result;
	}
}
