// Stand-ins for the device's local-notification service and its web view: they keep what they are
// given and write a line for each call instead of showing anything.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

public class LocalNotification
{
	public string text;
	public DateTime fireDate;
	public bool repeatDaily;
	public int minPCount;
}

public class NotificationService
{
	public readonly byte[] deviceToken = new byte[32];
	public readonly List<LocalNotification> scheduled = new List<LocalNotification>();

	public NotificationService()
	{
		RandomNumberGenerator.Create().GetBytes(deviceToken);
	}

	public void Schedule(LocalNotification notification)
	{
		scheduled.Add(notification);
		Console.WriteLine("Notification \"" + notification.text + "\" at " + notification.fireDate.ToString("yyyy-MM-dd HH:mm:ss") + (notification.repeatDaily ? " daily" : "") + " minPCount " + notification.minPCount);
	}

	public void CancelAll()
	{
		scheduled.Clear();
		Console.WriteLine("Notifications cancelled");
	}
}

public class WebViewService
{
	public string url;
	public float width;
	public float height;

	public void Show(string url, float width, float height)
	{
		this.url = url;
		this.width = width;
		this.height = height;
		Console.WriteLine("WebView " + url + " " + width + "x" + height);
	}
}
