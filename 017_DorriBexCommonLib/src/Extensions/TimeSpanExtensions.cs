/*
 * Converts a TimeSpan to a NodaTime LocalTime as whole milliseconds since midnight; the nullable
 * overload maps null to null.
 */
using NodaTime;
using System;

namespace DorriBex.CommonLib.Extensions
{
    public static class TimeSpanExtensions
    {
        public static LocalTime ToLocalTime(this TimeSpan ts)
        {
            // The int cast drops fractional milliseconds. Negative spans, or spans of a day or
            // more, lie outside the range LocalTime accepts.
            return LocalTime.FromMillisecondsSinceMidnight((int)ts.TotalMilliseconds);
        }
        public static LocalTime? ToLocalTime(this TimeSpan? ts)
        {
            if (!ts.HasValue)
                return null;
            return LocalTime.FromMillisecondsSinceMidnight((int)ts.Value.TotalMilliseconds);
        }
    }
}
