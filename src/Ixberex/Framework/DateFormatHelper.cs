/*
 * Splits a second count into hours, minutes and seconds, padding each to two digits; the hours
 * field appears only from 3600 up, so 3600 gives "01:00:00".
 */
namespace Ixberex
{
    /// <summary>
    /// Countdown text.
    /// </summary>
    public static class DateFormatHelper
    {
        // 119 gives "01:59", 3725 gives "01:02:05"; negative counts as 0.
        public static string FormatTime(int seconds)
        {
            if (seconds < 0)
            {
                seconds = 0;
            }
            int h = seconds / 3600, m = seconds % 3600 / 60, s = seconds % 60;
            return h > 0 ? string.Format("{0:D2}:{1:D2}:{2:D2}", h, m, s) : string.Format("{0:D2}:{1:D2}", m, s);
        }
    }
}
