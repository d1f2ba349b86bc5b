namespace LuaFramework
{
	public enum BundleMode
	{
		Local,
		Remote
	}

	public enum UpdateMode
	{
		Off,
		On
	}

	/// <summary>
	/// The game's start-up settings, read by the Lua scripts through LuaFramework_MainWrap.
	/// </summary>
	public class Main : UnityEngine.MonoBehaviour
	{
		public string m_Chanel;
		public BundleMode m_BundleMode;
		public UpdateMode m_UpdateMode;
		public int m_FirstGameIndex;
		public string m_AppstoreId;
		public string m_AppstorePayId;
		public string m_LoadOrder;
		public int m_RemovePortal;
		public static string m_ConfForLua;
	}
}
