/// <summary>
/// Exposes PageView to a Lua state through the ToLua binding API. Register declares the class as
/// deriving from MonoBehaviour and attaches SetIndex, equality and tostring metamethods, and
/// accessors for m_Pages, m_index and a read-only Index. Each callback gets the raw Lua state
/// pointer, reads the target object from stack slot 1 and any argument from slot 2, and returns how
/// many values it pushed. Every callback except Lua_ToString catches exceptions and turns them into
/// Lua errors through toluaL_exception.
/// </summary>
public class PageViewWrap {
    public static void Register(LuaInterface.LuaState L) {
        // All RegFunction and RegVar calls must sit between BeginClass and EndClass so they attach
        // to this class's table.
        L.BeginClass(typeof(PageView), typeof(UnityEngine.MonoBehaviour), null);
        L.RegFunction("SetIndex", SetIndex);
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", Lua_ToString);
        L.RegVar("m_Pages", get_m_Pages, set_m_Pages);
        L.RegVar("m_index", get_m_index, set_m_index);
        // A null setter makes Index read-only from Lua.
        L.RegVar("Index", get_Index, null);
        L.EndClass();
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetIndex(System.IntPtr L) {
        try {
            // Exactly two values are required: the PageView receiver and the index.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            PageView view = (PageView)LuaInterface.ToLua.CheckObject(L, 1, typeof(PageView));
            // luaL_checknumber yields a double and the cast truncates toward zero, so 2.7 becomes
            // 2 and -1.5 becomes -1.
            int index = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            view.SetIndex(index);
            // Returning 0 tells Lua the call produced no values.
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int op_Equality(System.IntPtr L) {
        try {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            UnityEngine.Object left = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
            UnityEngine.Object right = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
            // Casting both sides to UnityEngine.Object makes == use Unity's overloaded comparison
            // rather than plain reference equality, so a destroyed object compares equal to nil.
            bool equal = left == right;
            LuaInterface.LuaDLL.lua_pushboolean(L, equal);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int Lua_ToString(System.IntPtr L) {
        object obj = LuaInterface.ToLua.ToObject(L, 1);
        // When slot 1 yields null, nil is pushed so __tostring still returns exactly one value.
        if (obj != null) {
            LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
        } else {
            LuaInterface.LuaDLL.lua_pushnil(L);
        }
        return 1;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_m_Pages(System.IntPtr L) {
        // obj is declared outside the try so the catch can tell a nil receiver, which gets the
        // "attempt to index" message, from a failure on a real object, which passes the
        // exception's own message.
        object obj = null;
        try {
            obj = LuaInterface.ToLua.ToObject(L, 1);
            PageView view = (PageView)obj;
            PageGroupData[] pages = view.m_Pages;
            // The cast to System.Array selects the array overload of Push.
            LuaInterface.ToLua.Push(L, (System.Array)pages);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_Pages on a nil value" : e.Message);
        }
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_m_index(System.IntPtr L) {
        object obj = null;
        try {
            obj = LuaInterface.ToLua.ToObject(L, 1);
            PageView view = (PageView)obj;
            int index = view.m_index;
            LuaInterface.LuaDLL.lua_pushinteger(L, index);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_index on a nil value" : e.Message);
        }
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_Index(System.IntPtr L) {
        object obj = null;
        try {
            obj = LuaInterface.ToLua.ToObject(L, 1);
            PageView view = (PageView)obj;
            int index = view.Index;
            LuaInterface.LuaDLL.lua_pushinteger(L, index);
            return 1;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Index on a nil value" : e.Message);
        }
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int set_m_Pages(System.IntPtr L) {
        object obj = null;
        try {
            obj = LuaInterface.ToLua.ToObject(L, 1);
            PageView view = (PageView)obj;
            // The Lua value in slot 2 is converted to a PageGroupData array, which then replaces
            // the field's reference.
            PageGroupData[] pages = LuaInterface.ToLua.CheckObjectArray<PageGroupData>(L, 2);
            view.m_Pages = pages;
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_Pages on a nil value" : e.Message);
        }
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int set_m_index(System.IntPtr L) {
        object obj = null;
        try {
            obj = LuaInterface.ToLua.ToObject(L, 1);
            PageView view = (PageView)obj;
            // The same truncation as in SetIndex applies, so 3.9 is stored as 3.
            int index = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            view.m_index = index;
            return 0;
        } catch (System.Exception e) {
            return LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index m_index on a nil value" : e.Message);
        }
    }
}
