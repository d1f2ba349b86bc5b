/*
 * Exposes DCAccount's static methods to Lua through ToLua. Register declares a Lua class bound to
 * DCAccount and maps each Lua-visible name to a static callback. Each callback reads its arguments
 * from the Lua stack starting at index 1, checks their count and types, and forwards them to the
 * matching DCAccount method. It then returns the number of values it pushed back to Lua. A .NET
 * exception thrown inside a callback is passed to toluaL_exception, which turns it into a Lua
 * error instead of letting it escape into native code.
 */
using System;
using LuaInterface;

public class DCAccountWrap
{
	public static void Register(LuaState L)
	{
		// Every RegFunction call that follows, up to EndClass, attaches to this class, whose base
		// type is System.Object.
		L.BeginClass(typeof(DCAccount), typeof(System.Object), null);
		L.RegFunction("login", new LuaCSFunction(login));
		L.RegFunction("logout", new LuaCSFunction(logout));
		L.RegFunction("getAccountId", new LuaCSFunction(getAccountId));
		L.RegFunction("setAccountType", new LuaCSFunction(setAccountType));
		L.RegFunction("setLevel", new LuaCSFunction(setLevel));
		L.RegFunction("setGender", new LuaCSFunction(setGender));
		L.RegFunction("setAge", new LuaCSFunction(setAge));
		L.RegFunction("setGameServer", new LuaCSFunction(setGameServer));
		L.RegFunction("addTag", new LuaCSFunction(addTag));
		L.RegFunction("removeTag", new LuaCSFunction(removeTag));
		// "New" is what Lua calls to construct the object, and "__tostring" is used by Lua's
		// tostring on it.
		L.RegFunction("New", _CreateDCAccount);
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDCAccount(IntPtr L)
	{
		try
		{
			// lua_gettop gives the argument count. Only zero arguments is accepted:
			// DCAccount.New() pushes one new object and returns 1, while DCAccount.New(x) raises a
			// Lua error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				DCAccount obj = new DCAccount();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DCAccount.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int login(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// The overload is picked by count, then by type: login("a") calls the one-argument
			// form and login("a", "b") the two-argument form. Any other count or type mismatch
			// raises a Lua error.
			if (count == 1 && TypeChecker.CheckTypes(L, 1, typeof(string)))
			{
				string arg0 = ToLua.ToString(L, 1);
				DCAccount.login(arg0);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(string), typeof(string)))
			{
				string arg0 = ToLua.ToString(L, 1);
				string arg1 = ToLua.ToString(L, 2);
				DCAccount.login(arg0, arg1);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: DCAccount.login");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int logout(IntPtr L)
	{
		try
		{
			// CheckArgsCount raises a Lua error if Lua passes any argument.
			ToLua.CheckArgsCount(L, 0);
			DCAccount.logout();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getAccountId(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			string o = DCAccount.getAccountId();
			// The id string is pushed as the single result, hence the return value of 1.
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setAccountType(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// The argument must arrive as a DCAccountType value; CheckObject raises a Lua error
			// otherwise.
			DCAccountType arg0 = (DCAccountType)ToLua.CheckObject(L, 1, typeof(DCAccountType));
			DCAccount.setAccountType(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setLevel(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// luaL_checknumber yields a double, and the cast truncates it toward zero, so 3.7
			// becomes level 3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
			DCAccount.setLevel(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setGender(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			DCGender arg0 = (DCGender)ToLua.CheckObject(L, 1, typeof(DCGender));
			DCAccount.setGender(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setAge(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// The same truncation applies here, so an age of 20.9 is passed on as 20.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
			DCAccount.setAge(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setGameServer(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			DCAccount.setGameServer(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int addTag(IntPtr L)
	{
		try
		{
			// Exactly two string arguments are required, in the same order that DCAccount.addTag
			// takes them.
			ToLua.CheckArgsCount(L, 2);
			string arg0 = ToLua.CheckString(L, 1);
			string arg1 = ToLua.CheckString(L, 2);
			DCAccount.addTag(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int removeTag(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string arg0 = ToLua.CheckString(L, 1);
			string arg1 = ToLua.CheckString(L, 2);
			DCAccount.removeTag(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// Argument 1 is the object whose text is wanted; unlike the other callbacks, this one has
		// no try/catch.
		object obj = ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaDLL.lua_pushnil(L);
		}

		// There is always exactly one result: the object's ToString text, or nil when no object
		// was found.
		return 1;
	}
}
