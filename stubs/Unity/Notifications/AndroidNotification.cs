// Stand-in for Unity.Notifications.Android's AndroidNotification: what a scheduled notification says and when.
using System;

namespace Unity.Notifications.Android
{
    public class AndroidNotification
    {
        public string Title;
        public string Text;
        public DateTime FireTime;
        public TimeSpan? RepeatInterval;
    }
}
