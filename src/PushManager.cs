/*
 * Turns calls into LocalNotification entries for m_Service, which holds the schedule and device
 * token. NotificationMessage empties the schedule before adding, so only its notification
 * survives, while the other two only append.
 */
using System;
using UnityEngine;

/// <summary>
/// Schedules the game's local notifications on the device.
/// </summary>
public class PushManager : MonoBehaviour
{
	public NotificationService m_Service = new NotificationService();

	public void NotificationMessage(string text, int delaySecond, int minPCount, bool repeat)
	{
		m_Service.CancelAll();
		AddNotificationMessage(text, delaySecond, minPCount, repeat);
	}

	public void AddNotificationMessage(string text, int delaySecond, int minPCount, bool repeat)
	{
		m_Service.Schedule(new LocalNotification { text = text, fireDate = DateTime.Now.AddSeconds(delaySecond), repeatDaily = repeat, minPCount = minPCount });
	}

	public void IOSNotificationMessage(string content, DateTime date, bool repeat)
	{
		m_Service.Schedule(new LocalNotification { text = content, fireDate = date, repeatDaily = repeat });
	}

	public string GetDeviceToken()
	{
		// Gives the token as lowercase hex with no separators: bytes 0x0A, 0xFF become "0aff".
		return BitConverter.ToString(m_Service.deviceToken).Replace("-", "").ToLower();
	}
}
