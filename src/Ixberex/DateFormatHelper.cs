namespace Ixberex
{
    public static class DateFormatHelper
    {
        /// <summary>
        /// A count of seconds as two-digit fields from the largest unit present:
        /// "mm:ss" under an hour, "hh:mm:ss" from an hour on. Negative counts show as "00:00".
        /// </summary>
        public static string FormatMaxUnitTimeOutTwo(long seconds)
        {
            if (seconds < 0)
            {
                seconds = 0;
            }

            long hours = seconds / 3600;
            long minutes = (seconds % 3600) / 60;
            long secs = seconds % 60;
            if (hours > 0)
            {
                return string.Format("{0:D2}:{1:D2}:{2:D2}", hours, minutes, secs);
            }
            return string.Format("{0:D2}:{1:D2}", minutes, secs);
        }
    }
}
