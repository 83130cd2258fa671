// Stand-in for Unity.Notifications.Android's AndroidNotificationCenter: a scheduled notification is logged and kept in memory, never shown.
using System.Collections.Generic;
using UnityEngine;

namespace Unity.Notifications.Android
{
    public static class AndroidNotificationCenter
    {
        private static readonly List<AndroidNotification> s_Scheduled = new List<AndroidNotification>();

        public static void SendNotification(AndroidNotification notification, string channelId)
        {
            s_Scheduled.Add(notification);
            Debug.Log($"[Notification] {notification.Title}: {notification.Text} at {notification.FireTime:HH:mm}");
        }

        public static void CancelAllNotifications()
        {
            s_Scheduled.Clear();
        }
    }
}
