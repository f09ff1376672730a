/*
 * Turns a number of seconds into countdown text. The result is HH:MM:SS from one hour up and MM:SS
 * below that, so 3725 gives "01:02:05" and 75 gives "01:15".
 */
using System;

namespace MelroNia
{
    public class EZStringFormat : EZSingleton<EZStringFormat>
    {
        // EZSingleton<T>.Instance throws when T has a public constructor; the private one lets it make the instance.
        private EZStringFormat() { }

        /**
        *格式化时间函数
        */
        public string TimeFormat(long second)
        {
            string timeFormat = "";
            //转成 int 
            TimeSpan ts = new TimeSpan(0, 0, Convert.ToInt32(second));

            if (ts.TotalHours >= 1)
            {
                timeFormat = string.Format("{0:D2}", (int)ts.TotalHours) + ":";
                timeFormat = timeFormat + string.Format("{0:D2}", ts.Minutes) + ":";
                timeFormat = timeFormat + string.Format("{0:D2}", ts.Seconds);
            }
            else if (ts.Minutes > 0)
            {
                timeFormat = string.Format("{0:D2}", ts.Minutes) + ":";
                timeFormat = timeFormat + string.Format("{0:D2}", ts.Seconds);
            } 
            else if (ts.Seconds > 0)
            {
                timeFormat = string.Format("{0:D2}", 0) + ":";
                timeFormat = timeFormat + string.Format("{0:D2}", ts.Seconds);
            } 
            else 
            {
                timeFormat = string.Format("{0:D2}", 0) + ":";
                timeFormat = timeFormat + string.Format("{0:D2}", 0);
            } 
            return timeFormat;
        }
    }
}
