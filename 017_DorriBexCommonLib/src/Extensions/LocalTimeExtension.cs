/*
 * Extension methods on NodaTime LocalTime for range checks, minute counts, sort keys, TimeSpan
 * conversion and HHMM or HHMMSS integers. Each nullable overload returns 0 or null for a missing
 * value and otherwise uses the same arithmetic as the non-nullable one.
 */
using NodaTime;
using System;

namespace DorriBex.CommonLib.Extensions
{
    public static class LocalTimeExtension
    {
        /// <summary>
        /// Both bounds are inclusive. The range does not wrap past midnight, so a range such as
        /// 22:00 to 02:00 accepts nothing.
        /// </summary>
        public static bool InBetween(this LocalTime date, LocalTime fromDate, LocalTime toDate)
        {
            if (date < fromDate)
                return false;
            if (date > toDate)
                return false;
            return true;
        }

        public static bool InBetweenInclusive(this LocalTime date, LocalTime fromDate, LocalTime toDate)
        {
            if (date < fromDate)
                return false;
            if (date > toDate)
                return false;
            return true;
        }

        /// <summary>
        /// Both bounds are excluded.
        /// </summary>
        public static bool InBetweenExclusive(this LocalTime date, LocalTime fromDate, LocalTime toDate)
        {
            if (date <= fromDate)
                return false;
            if (date >= toDate)
                return false;
            return true;
        }

        /// <summary>
        /// 13:30 gives 810; seconds are ignored.
        /// </summary>
        public static int MinutesSinceMidnight(this LocalTime time)
        {
            return (time.Hour * 60) + time.Minute;
        }
        /// <summary>
        /// Microseconds since midnight, unlike the millisecond SortableTime in
        /// LocalDateTimeExtension; 00:00:01 gives 1000000.
        /// </summary>
        public static long SortableTime(this LocalTime time)
        {
            return time.NanosecondOfDay / 1000;
        }

        public static long SortableTime(this LocalTime? time)
        {
            if (!time.HasValue)
                return 0;
            return time.Value.NanosecondOfDay / 1000;
        }

        /// <summary>
        /// Integer division drops sub-millisecond parts before the TimeSpan is built.
        /// </summary>
        public static TimeSpan ToTimeSpan(this LocalTime time)
        {
            return TimeSpan.FromMilliseconds(time.NanosecondOfDay / 1000000);
        }
        public static TimeSpan? ToTimeSpan(this LocalTime? time)
        {
            if (!time.HasValue)
                return null;
            return TimeSpan.FromMilliseconds(time.Value.NanosecondOfDay / 1000000);
        }
        /// <summary>
        /// 9:05 gives 905, and 9:05:07 gives 90507 in the next method, so the values read as HHMM
        /// or HHMMSS without leading zeros.
        /// </summary>
        public static int ToNumericHHMM(this LocalTime time)
        {
            return (time.Hour * 100) + time.Minute;
        }
        public static int ToNumericHHMMSS(this LocalTime time)
        {
            return (time.Hour * 10000) + (time.Minute * 100) + time.Second;
        }
        /// <summary>
        /// Null gives 0, the same value as midnight.
        /// </summary>
        public static int ToNumericHHMM(this LocalTime? time)
        {
            if (!time.HasValue)
                return 0;
            return time.Value.ToNumericHHMM();
        }
        public static int ToNumericHHMMSS(this LocalTime? time)
        {
            if (!time.HasValue)
                return 0;
            return time.Value.ToNumericHHMMSS();
        }
    }
}
