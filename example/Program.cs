using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Does the tolua host's part: binds the wraps, puts the scene's objects into Lua and runs the Lua
/// file named on the command line.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		using (LuaState L = new LuaState())
		{
			LuaBinder.Bind(L);
			PageView pageView = new PageView();
			pageView.m_Pages = new PageGroupData[3];
			for (int i = 0; i < 3; i++)
			{
				pageView.m_Pages[i] = new PageGroupData { m_Page = new GameObject("Page" + i) };
			}
			L["main"] = new LuaFramework.Main();
			L["pageView"] = pageView;
			L["pushManager"] = new PushManager();
			L["webView"] = new RectWebView { canvas_width = 640, canvas_height = 360 };
			L["now"] = DateTime.Now;
			try
			{
				L.DoFile(args[0]);
			}
			catch (LuaException e)
			{
				Console.WriteLine(e.Message);
				return 1;
			}
		}
		return 0;
	}
}
