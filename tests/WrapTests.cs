/*
 * Each test builds a fresh LuaState with the wraps bound and the globals Program sets, plus a
 * second Main as other. It then runs Lua chunks and checks both the Lua-side asserts and the C#
 * objects afterwards. Any error raised in a chunk makes DoString throw and fails the test.
 * BadCallsRaiseTheWrapsMessage instead expects that throw and checks its text. Dispose closes the
 * state.
 */
using System;
using LuaInterface;
using UnityEngine;
using Xunit;

/// <summary>
/// Runs Lua code against the bound wraps, as the game's scripts call them. The tests of one class
/// run one after another, so DCAccount's and Main's static state is not shared between them.
/// </summary>
public class WrapTests : IDisposable
{
	readonly LuaState L = new LuaState();
	readonly LuaFramework.Main main = new LuaFramework.Main();
	readonly PageView pageView = new PageView();
	readonly PushManager pushManager = new PushManager();
	readonly RectWebView webView = new RectWebView { canvas_width = 640, canvas_height = 360 };
	readonly DateTime now = DateTime.Now;

	public WrapTests()
	{
		LuaBinder.Bind(L);
		pageView.m_Pages = new PageGroupData[3];
		for (int i = 0; i < 3; i++)
		{
			pageView.m_Pages[i] = new PageGroupData { m_Page = new GameObject("Page" + i) };
		}
		L["main"] = main;
		// other lets the settings test show that instance fields stay apart while the static
		// m_ConfForLua is seen through both objects.
		L["other"] = new LuaFramework.Main();
		L["pageView"] = pageView;
		L["pushManager"] = pushManager;
		L["webView"] = webView;
		L["now"] = now;
	}

	public void Dispose()
	{
		L.Dispose();
	}

	[Fact]
	public void DCAccountLogsInAndOut()
	{
		// The two-argument login picks the overload that also sets gameServer, which is then read
		// straight from the static field.
		L.DoString(@"
			DCAccount.login('p1')
			assert(DCAccount.getAccountId() == 'p1')
			DCAccount.login('p2', 's2')");
		Assert.Equal("s2", DCAccount.gameServer);
		// A number matches neither login overload, so pcall returns false with the wrap's message.
		L.DoString(@"
			DCAccount.logout()
			assert(DCAccount.getAccountId() == nil)
			local ok, message = pcall(DCAccount.login, 5)
			assert(not ok and message == 'invalid arguments to method: DCAccount.login', message)");
	}

	[Fact]
	public void MainSettingsAreReadAndWritten()
	{
		// Enum values compare equal and print by name. Setting static m_ConfForLua through main
		// makes it readable through other.
		L.DoString(@"
			main.m_Chanel = 'store'
			main.m_BundleMode = LuaFramework.BundleMode.Remote
			main.m_RemovePortal = 1
			main.m_ConfForLua = 'conf'
			assert(main.m_Chanel == 'store' and main.m_RemovePortal == 1 and main ~= other)
			assert(main.m_BundleMode == LuaFramework.BundleMode.Remote and tostring(main.m_BundleMode) == 'Remote')
			assert(other.m_ConfForLua == 'conf')");
		Assert.Equal(LuaFramework.BundleMode.Remote, main.m_BundleMode);
	}

	[Fact]
	public void PageViewShowsOnlyTheChosenPage()
	{
		// Keeps the original array, because the chunk below replaces m_Pages.
		PageGroupData[] pages = pageView.m_Pages;
		// Index has only a getter, so assigning it errors with a message naming it. Lua's pages[3]
		// is C# element 2.
		L.DoString(@"
			pageView:SetIndex(1)
			assert(pageView.Index == 1)
			local ok, message = pcall(function() pageView.Index = 2 end)
			assert(not ok and message:find('Index'), message)
			local pages = pageView.m_Pages
			pageView.m_Pages = { pages[3] }");
		// SetIndex(1) activated only Page1.
		Assert.Equal(new[] { false, true, false }, Array.ConvertAll(pages, page => page.m_Page.activeSelf));
		Assert.Equal(new[] { pages[2] }, pageView.m_Pages);
	}

	[Fact]
	public void PushManagerSchedulesNotifications()
	{
		// Builds the expected token the way GetDeviceToken does, from this instance's random
		// bytes.
		string token = BitConverter.ToString(pushManager.m_Service.deviceToken).Replace("-", "").ToLower();
		L.DoString(@"
			pushManager:AddNotificationMessage('a', 60, 1, false)
			pushManager:NotificationMessage('b', 60, 2, true)
			pushManager:AddNotificationMessage('c', 120, 3, false)
			pushManager:IOSNotificationMessage('d', now, false)
			assert(pushManager:GetDeviceToken() == '" + token + "')");
		var scheduled = pushManager.m_Service.scheduled;
		// NotificationMessage cancelled 'a', so only b, c and d remain, in scheduling order.
		Assert.Equal(new[] { "b", "c", "d" }, scheduled.ConvertAll(n => n.text));
		Assert.True(scheduled[0].repeatDaily);
		Assert.Equal(2, scheduled[0].minPCount);
		// The fireDate of 'b' was DateTime.Now plus 60 seconds at the call, so it lies between
		// now+59s and the present time+61s.
		Assert.InRange(scheduled[0].fireDate, now.AddSeconds(59), DateTime.Now.AddSeconds(61));
		// IOSNotificationMessage keeps the DateTime passed from Lua as it is.
		Assert.Equal(now, scheduled[2].fireDate);
	}

	[Fact]
	public void RectWebViewLoadsAtCanvasSize()
	{
		// Only canvas_width changes, so Show receives 800 by the untouched 360.
		L.DoString(@"
			webView.canvas_width = 800
			webView:LoadUrl('https://example.com/')
			assert(webView.Url == 'https://example.com/' and webView.canvas_height == 360)");
		Assert.Equal("https://example.com/", webView.m_WebView.url);
		Assert.Equal(800f, webView.m_WebView.width);
		Assert.Equal(360f, webView.m_WebView.height);
	}

	[Theory]
	[InlineData("DCAccount:logout()", "no overload for method takes '1' arguments")]
	[InlineData("DCAccount.setGender(1)", "bad argument #1 (DCGender expected, got number)")]
	[InlineData("pushManager:IOSNotificationMessage('x', 5, true)", "bad argument #3 (DateTime expected, got number)")]
	[InlineData("LuaFramework.Main.__index(nil, 'm_Chanel')", "attempt to index m_Chanel on a nil value")]
	public void BadCallsRaiseTheWrapsMessage(string chunk, string message)
	{
		// Each chunk must throw, and the message must match exactly.
		Assert.Equal(message, Assert.Throws<LuaException>(() => L.DoString(chunk)).Message);
	}

	[Fact]
	public void FractionalNumbersAreTruncated()
	{
		// Numbers written to int parameters and fields drop their fraction toward zero: -1.5 gives
		// -1 and 2.9 gives 2.
		L.DoString("main.m_FirstGameIndex = -1.5 pageView:SetIndex(2.9)");
		Assert.Equal(-1, main.m_FirstGameIndex);
		Assert.Equal(2, pageView.m_index);
	}
}
