/*
 * Builds local-time stamps from DateTime.Now as numeric fields joined by underscores. GetTimestamp
 * gives year, month, day, hour, minute and second, and GetDateStamp gives only year, month and
 * day. Both pad every field after the year to two digits by hand.
 */
namespace Timestamps
{
    using System;
    using System.Runtime.CompilerServices;

    internal static class TimestampFormatter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTimestamp()
        {
            // Fields are appended in order with "_" between them, so 7 March at 09:05:02 yields
            // year_03_07_09_05_02.
            string o =
                "";
            
            o += DateTime.Now.Year.ToString();
            o += "_";

            // Values below 10 get a leading "0" so each field is two characters wide, while the
            // year is appended unpadded.
            if (DateTime.Now.Month >= 10)
                o += DateTime.Now.Month.ToString();
            else
                o = o + "0" + DateTime.Now.Month.ToString();

            o += "_";

            if (DateTime.Now.Day >= 10)
                o += DateTime.Now.Day.ToString();
            else
                o = o + "0" + DateTime.Now.Day.ToString();

            o += "_";

            // The hour comes from DateTime.Now, so it is the 24-hour local value from 0 to 23.
            if (DateTime.Now.Hour >= 10)
                o += DateTime.Now.Hour.ToString();
            else
                o = o + "0" + DateTime.Now.Hour.ToString();

            o += "_";

            if (DateTime.Now.Minute >= 10)
                o += DateTime.Now.Minute.ToString();
            else
                o = o + "0" + DateTime.Now.Minute.ToString();

            o += "_";

            if (DateTime.Now.Second >= 10)
                o += DateTime.Now.Second.ToString();
            else
                o = o + "0" + DateTime.Now.Second.ToString();

            return o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDateStamp()
        {
            // Builds the same date part as GetTimestamp but stops after the day, for example
            // year_03_07.
            string o =
                "";

            o += DateTime.Now.Year.ToString();
            o += "_";

            if (DateTime.Now.Month >= 10)
                o += DateTime.Now.Month.ToString();
            else
                o = o + "0" + DateTime.Now.Month.ToString();

            o += "_";

            if (DateTime.Now.Day >= 10)
                o += DateTime.Now.Day.ToString();
            else
                o = o + "0" + DateTime.Now.Day.ToString();

            return o;
        }
    }
}
