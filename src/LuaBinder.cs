using LuaInterface;

/// <summary>
/// Registers the engine's base classes, the game's wraps and the enums they take, as the tolua host
/// does at start-up.
/// </summary>
public static class LuaBinder
{
	public static void Bind(LuaState L)
	{
		L.BeginModule(null);
		L.BeginModule("UnityEngine");
		L.BeginClass(typeof(UnityEngine.Object), typeof(System.Object));
		L.EndClass();
		L.BeginClass(typeof(UnityEngine.MonoBehaviour), typeof(UnityEngine.Object));
		L.EndClass();
		L.EndModule();
		DCAccountWrap.Register(L);
		PageViewWrap.Register(L);
		PushManagerWrap.Register(L);
		RectWebViewWrap.Register(L);
		L.BeginEnum(typeof(DCAccountType));
		L.EndEnum();
		L.BeginEnum(typeof(DCGender));
		L.EndEnum();
		L.BeginModule("LuaFramework");
		LuaFramework_MainWrap.Register(L);
		L.BeginEnum(typeof(LuaFramework.BundleMode));
		L.EndEnum();
		L.BeginEnum(typeof(LuaFramework.UpdateMode));
		L.EndEnum();
		L.EndModule();
		L.EndModule();
	}
}
