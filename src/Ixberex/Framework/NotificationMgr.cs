/*
 * Schedules and clears Android local notifications through AndroidNotificationCenter, all on one
 * channel id; SendNotification sets the first fire time to the next moment the given hour comes
 * round.
 */
using System;
using Unity.Notifications.Android;

namespace Ixberex
{
    /// <summary>
    /// Local notifications through Unity.Notifications.Android.
    /// </summary>
    public class NotificationMgr : TMonoSingleton<NotificationMgr>
    {
        const string CHANNEL = "default";

        public void CleanNotification()
        {
            AndroidNotificationCenter.CancelAllNotifications();
        }

        // Fires at the next hourOfDay o'clock, then every repeatMinutes when repeat is set.
        public void SendNotification(string title, string msg, int hourOfDay, bool repeat, int repeatMinutes)
        {
            DateTime fire = DateTime.Today.AddHours(hourOfDay);
            // An hour already reached today moves to tomorrow: at 21:00, hourOfDay 20 gives 20:00
            // tomorrow, and an exactly equal time also moves because <= counts it as past.
            if (fire <= DateTime.Now)
            {
                fire = fire.AddDays(1);
            }
            var notification = new AndroidNotification() { Title = title, Text = msg, FireTime = fire };
            if (repeat)
            {
                notification.RepeatInterval = TimeSpan.FromMinutes(repeatMinutes);
            }
            AndroidNotificationCenter.SendNotification(notification, CHANNEL);
        }
    }
}
