-- Touches every function and field that the five wraps register.
DCAccount.login("player1")
DCAccount.login("player1", "server1")
print("account", DCAccount.getAccountId(), tostring(DCAccount.New()))
DCAccount.setAccountType(DCAccountType.Registered)
DCAccount.setLevel(12)
DCAccount.setGender(DCGender.Female)
DCAccount.setAge(30)
DCAccount.setGameServer("server2")
DCAccount.addTag("vip", "gold")
DCAccount.removeTag("vip", "gold")
DCAccount.logout()
print("after logout", DCAccount.getAccountId())

main.m_Chanel = "store"
main.m_BundleMode = LuaFramework.BundleMode.Remote
main.m_UpdateMode = LuaFramework.UpdateMode.On
main.m_FirstGameIndex = 2
main.m_AppstoreId = "1000"
main.m_AppstorePayId = "pay"
main.m_LoadOrder = "base,ui"
main.m_RemovePortal = 1
main.m_ConfForLua = "conf"
print(tostring(main), main.m_Chanel, main.m_BundleMode, main.m_UpdateMode, main.m_FirstGameIndex, main.m_AppstoreId,
	main.m_AppstorePayId, main.m_LoadOrder, main.m_RemovePortal, main.m_ConfForLua, main == pageView)

pageView:SetIndex(1)
local pages = pageView.m_Pages
pageView.m_Pages = { pages[3], pages[1] }
pageView.m_index = 1
print(tostring(pageView), #pageView.m_Pages, pageView.m_index, pageView.Index, pageView == webView)

pushManager:NotificationMessage("Energy is full", 3600, 1, true)
pushManager:AddNotificationMessage("Come back", 86400, 2, false)
pushManager:IOSNotificationMessage("Event starts", now, false)
print(tostring(pushManager), pushManager:GetDeviceToken(), pushManager == main)

webView.canvas_width = 800
webView.Url = "about:blank"
print(tostring(webView), webView.Url, webView.canvas_width, webView.canvas_height, webView == pushManager)
webView:LoadUrl("https://example.com/news")
