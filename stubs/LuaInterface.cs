// Stand-in for the tolua runtime (namespace LuaInterface): only the members that the wraps and
// LuaBinder call, with the Lua work handed to KeraLua (Lua 5.4). A C# callback never raises a
// native Lua error: a failing one returns an error marker and its message, and the Lua function
// that wraps every registered callback raises the error on the Lua side.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using KeraLua;

namespace LuaInterface
{
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate int LuaCSFunction(IntPtr L);

	[AttributeUsage(AttributeTargets.Method)]
	public class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type type)
		{
		}
	}

	public class LuaException : Exception
	{
		public LuaException(string message) : base(message)
		{
		}
	}

	public class LuaState : IDisposable
	{
		// Class tables hold their functions raw; each class's getters, setters and base are kept
		// in side tables, so a lookup walks up the bases with raw reads alone.
		const string Runtime = @"
local E, gets, sets, bases = {}, {}, {}, {}
local function check(...)
	if rawequal((...), E) then error(select(2, ...), 0) end
	return ...
end
local function wrap(f)
	return function(...) return check(f(...)) end
end
local function class(base)
	local T = {}
	gets[T], sets[T], bases[T] = {}, {}, base
	rawset(T, '__index', function(o, k)
		local c = T
		while c do
			local v = rawget(c, k)
			if v ~= nil then return v end
			if gets[c][k] then return gets[c][k](o) end
			c = bases[c]
		end
	end)
	rawset(T, '__newindex', function(o, k, v)
		local c = T
		while c do
			if sets[c][k] then return sets[c][k](o, v) end
			c = bases[c]
		end
		error('field or property ' .. tostring(k) .. ' does not exist or is read-only', 2)
	end)
	return setmetatable(T, base), gets[T], sets[T]
end
return E, wrap, class";

		static readonly ConcurrentDictionary<IntPtr, LuaState> states = new ConcurrentDictionary<IntPtr, LuaState>();
		readonly Lua lua = new Lua();
		readonly int errorRef, wrapRef, classRef;
		readonly Dictionary<Type, int> classes = new Dictionary<Type, int>();
		readonly Dictionary<object, int> userdata = new Dictionary<object, int>();
		readonly List<object> objects = new List<object>();
		readonly List<LuaFunction> functions = new List<LuaFunction>();
		int classIndex;

		public LuaState()
		{
			states[lua.Handle] = this;
			Run(lua.LoadString(Runtime, "LuaInterface"), 3);
			classRef = lua.Ref(LuaRegistry.Index);
			wrapRef = lua.Ref(LuaRegistry.Index);
			errorRef = lua.Ref(LuaRegistry.Index);
		}

		internal static LuaState Get(IntPtr L)
		{
			return states[Lua.FromIntPtr(L).MainThread.Handle];
		}

		/// <summary>
		/// Only a setter, and the name becomes one global: a dotted name is not split into nested
		/// tables, unlike tolua's indexer, which can also be read and walks such a path.
		/// </summary>
		public object this[string name]
		{
			set
			{
				ToLua.Push(lua.Handle, value);
				lua.SetGlobal(name);
			}
		}

		public void DoFile(string fileName)
		{
			Run(lua.LoadFile(fileName), 0);
		}

		public void DoString(string chunk)
		{
			Run(lua.LoadString(chunk, "chunk"), 0);
		}

		void Run(LuaStatus status, int results)
		{
			if (status == LuaStatus.OK)
			{
				status = lua.PCall(0, results, 0);
			}
			if (status != LuaStatus.OK)
			{
				string message = lua.ToString(-1, false);
				lua.Pop(1);
				throw new LuaException(message);
			}
		}

		public void BeginModule(string name)
		{
			if (name == null)
			{
				lua.PushGlobalTable();
			}
			else if (lua.GetField(-1, name) != LuaType.Table)
			{
				lua.Pop(1);
				lua.NewTable();
				lua.PushCopy(-1);
				lua.SetField(-3, name);
			}
		}

		public void EndModule()
		{
			lua.Pop(1);
		}

		public void BeginClass(Type t, Type baseType, string name = null)
		{
			lua.RawGetInteger(LuaRegistry.Index, classRef);
			int baseRef;
			if (baseType != null && classes.TryGetValue(baseType, out baseRef))
			{
				lua.RawGetInteger(LuaRegistry.Index, baseRef);
			}
			else
			{
				lua.PushNil();
			}
			lua.Call(1, 3);
			classIndex = lua.GetTop() - 2;
			lua.PushCopy(classIndex);
			classes[t] = lua.Ref(LuaRegistry.Index);
			lua.PushCopy(classIndex);
			lua.SetField(classIndex - 1, name ?? t.Name);
		}

		public void EndClass()
		{
			lua.Pop(3);
		}

		/// <summary>
		/// No enum has a wrap of its own here, so the class gets every value by its name and a
		/// __tostring that gives that name.
		/// </summary>
		public void BeginEnum(Type t)
		{
			BeginClass(t, null);
			foreach (object value in Enum.GetValues(t))
			{
				ToLua.Push(lua.Handle, value);
				RawSet(classIndex, value.ToString());
			}
			RegFunction("__tostring", EnumToString);
		}

		public void EndEnum()
		{
			EndClass();
		}

		public void RegFunction(string name, LuaCSFunction func)
		{
			PushFunction(func);
			RawSet(classIndex, name);
		}

		public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
		{
			PushFunction(get);
			RawSet(classIndex + 1, name);
			if (set != null)
			{
				PushFunction(set);
				RawSet(classIndex + 2, name);
			}
		}

		void PushFunction(LuaCSFunction func)
		{
			LuaFunction function = new LuaFunction(func.Invoke);
			functions.Add(function);
			lua.RawGetInteger(LuaRegistry.Index, wrapRef);
			lua.PushCFunction(function);
			lua.Call(1, 1);
		}

		void RawSet(int table, string name)
		{
			lua.PushString(name);
			lua.Insert(-2);
			lua.RawSet(table);
		}

		static int EnumToString(IntPtr L)
		{
			LuaDLL.lua_pushstring(L, Convert.ToString(ToLua.ToObject(L, 1)));
			return 1;
		}

		internal int Throw(Lua thread, string message)
		{
			thread.RawGetInteger(LuaRegistry.Index, errorRef);
			thread.PushString(message);
			return 2;
		}

		/// <summary>
		/// An object becomes one userdata that holds its index in objects and has the metatable of
		/// its nearest registered class; pushing it again, or an equal value, gives the same one.
		/// </summary>
		internal void PushObject(Lua thread, object obj)
		{
			int reference;
			if (obj == null)
			{
				thread.PushNil();
				return;
			}
			if (userdata.TryGetValue(obj, out reference))
			{
				thread.RawGetInteger(LuaRegistry.Index, reference);
				return;
			}
			Marshal.WriteInt32(thread.NewUserData(4), objects.Count);
			objects.Add(obj);
			for (Type t = obj.GetType(); t != null; t = t.BaseType)
			{
				if (classes.TryGetValue(t, out reference))
				{
					thread.RawGetInteger(LuaRegistry.Index, reference);
					thread.SetMetaTable(-2);
					break;
				}
			}
			thread.PushCopy(-1);
			userdata[obj] = thread.Ref(LuaRegistry.Index);
		}

		internal object ToObject(Lua thread, int pos)
		{
			if (thread.Type(pos) != LuaType.UserData)
			{
				return null;
			}
			return objects[Marshal.ReadInt32(thread.ToUserData(pos))];
		}

		public void Dispose()
		{
			LuaState state;
			states.TryRemove(lua.Handle, out state);
			lua.Dispose();
		}
	}

	public static class LuaDLL
	{
		public static int lua_gettop(IntPtr L)
		{
			return Lua.FromIntPtr(L).GetTop();
		}

		public static void lua_pushnil(IntPtr L)
		{
			Lua.FromIntPtr(L).PushNil();
		}

		public static void lua_pushstring(IntPtr L, string value)
		{
			if (value == null)
			{
				lua_pushnil(L);
			}
			else
			{
				Lua.FromIntPtr(L).PushString(value);
			}
		}

		public static void lua_pushboolean(IntPtr L, bool value)
		{
			Lua.FromIntPtr(L).PushBoolean(value);
		}

		public static void lua_pushinteger(IntPtr L, long value)
		{
			Lua.FromIntPtr(L).PushInteger(value);
		}

		public static void lua_pushnumber(IntPtr L, double value)
		{
			Lua.FromIntPtr(L).PushNumber(value);
		}

		public static double luaL_checknumber(IntPtr L, int pos)
		{
			double? value = Lua.FromIntPtr(L).ToNumberX(pos);
			if (value == null)
			{
				// Throws a LuaException in C# rather than raising a Lua error, as the native
				// luaL_checknumber does.
				throw ToLua.ArgumentError(L, pos, "number");
			}
			return value.Value;
		}

		public static bool luaL_checkboolean(IntPtr L, int pos)
		{
			Lua lua = Lua.FromIntPtr(L);
			if (lua.Type(pos) != LuaType.Boolean)
			{
				throw ToLua.ArgumentError(L, pos, "boolean");
			}
			return lua.ToBoolean(pos);
		}

		/// <summary>
		/// Leaves the error marker and the message on the stack; the wrap returns the count and
		/// the Lua side raises the error.
		/// </summary>
		public static int luaL_throw(IntPtr L, string message)
		{
			return LuaState.Get(L).Throw(Lua.FromIntPtr(L), message);
		}

		public static int toluaL_exception(IntPtr L, Exception e, string message)
		{
			return luaL_throw(L, message ?? e.Message);
		}
	}

	public static class ToLua
	{
		internal static LuaException ArgumentError(IntPtr L, int pos, string expected)
		{
			Lua lua = Lua.FromIntPtr(L);
			return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", pos, expected, lua.TypeName(lua.Type(pos))));
		}

		public static void CheckArgsCount(IntPtr L, int count)
		{
			int top = LuaDLL.lua_gettop(L);
			if (top != count)
			{
				throw new LuaException(string.Format("no overload for method takes '{0}' arguments", top));
			}
		}

		public static void Push(IntPtr L, object obj)
		{
			Array array = obj as Array;
			if (array == null)
			{
				PushObject(L, obj);
				return;
			}
			// An array becomes a new Lua table with its elements at 1 to Length, so a later write
			// on either side is not seen by the other; tolua instead pushes an array as a userdata
			// bound to the C# array.
			Lua lua = Lua.FromIntPtr(L);
			lua.CreateTable(array.Length, 0);
			for (int i = 0; i < array.Length; i++)
			{
				Push(L, array.GetValue(i));
				lua.RawSetInteger(-2, i + 1);
			}
		}

		public static void PushObject(IntPtr L, object obj)
		{
			LuaState.Get(L).PushObject(Lua.FromIntPtr(L), obj);
		}

		public static object ToObject(IntPtr L, int pos)
		{
			return LuaState.Get(L).ToObject(Lua.FromIntPtr(L), pos);
		}

		public static string ToString(IntPtr L, int pos)
		{
			Lua lua = Lua.FromIntPtr(L);
			return lua.Type(pos) == LuaType.String ? lua.ToString(pos, false) : null;
		}

		public static string CheckString(IntPtr L, int pos)
		{
			if (!TypeChecker.CheckTypes(L, pos, typeof(string)))
			{
				throw ArgumentError(L, pos, "string");
			}
			return ToString(L, pos);
		}

		public static object CheckObject(IntPtr L, int pos, Type t)
		{
			object obj = ToObject(L, pos);
			if (!t.IsInstanceOfType(obj))
			{
				throw ArgumentError(L, pos, t.Name);
			}
			return obj;
		}

		public static T[] CheckObjectArray<T>(IntPtr L, int pos)
		{
			Lua lua = Lua.FromIntPtr(L);
			if (lua.Type(pos) != LuaType.Table)
			{
				throw ArgumentError(L, pos, typeof(T).Name + "[]");
			}
			T[] array = new T[lua.RawLen(pos)];
			for (int i = 0; i < array.Length; i++)
			{
				lua.RawGetInteger(pos, i + 1);
				array[i] = (T)CheckObject(L, lua.GetTop(), typeof(T));
				lua.Pop(1);
			}
			return array;
		}
	}

	public static class TypeChecker
	{
		/// <summary>
		/// True when the arguments from pos on match the types: a string takes a string or nil,
		/// any other type an object of that type.
		/// </summary>
		public static bool CheckTypes(IntPtr L, int pos, params Type[] types)
		{
			Lua lua = Lua.FromIntPtr(L);
			for (int i = 0; i < types.Length; i++)
			{
				LuaType luaType = lua.Type(pos + i);
				bool match = types[i] == typeof(string) ? luaType == LuaType.String || luaType == LuaType.Nil || luaType == LuaType.None : types[i].IsInstanceOfType(ToLua.ToObject(L, pos + i));
				if (!match)
				{
					return false;
				}
			}
			return true;
		}
	}
}
