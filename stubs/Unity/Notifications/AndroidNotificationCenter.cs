// Stand-in for Unity.Notifications.Android: scheduled notifications are logged and kept in memory.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Unity.Notifications.Android
{
    public class AndroidNotification
    {
        public string Title;
        public string Text;
        public DateTime FireTime;
        public TimeSpan? RepeatInterval;
    }

    public static class AndroidNotificationCenter
    {
        public static readonly List<AndroidNotification> Scheduled = new List<AndroidNotification>();

        public static int SendNotification(AndroidNotification notification, string channelId)
        {
            Scheduled.Add(notification);
            Debug.Log($"[Notification] {notification.Title}: {notification.Text} at {notification.FireTime:HH:mm}");
            return Scheduled.Count;
        }

        public static void CancelAllNotifications()
        {
            Scheduled.Clear();
        }
    }
}
