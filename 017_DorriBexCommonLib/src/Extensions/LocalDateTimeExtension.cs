/*
 * Extension methods on NodaTime LocalDateTime for range checks, numeric sort keys, rounding down
 * and zone conversion. The sort keys go through System.DateTime ticks or milliseconds. Each
 * nullable overload returns 0 or null for a missing value and otherwise runs the same computation
 * as the non-nullable one. Rounding and Unix seconds all measure whole seconds from the shared
 * LocalDateTimeEpoch field and rebuild the result from that field. The HHMM encodings combine the
 * date's ToNumeric value with the LocalTimeExtension encodings of the time of day.
 */
using NodaTime;
using System;

namespace DorriBex.CommonLib.Extensions
{
    public static class LocalDateTimeExtension
    {
        /// <summary>
        /// Both bounds count as inside, so a date equal to fromDate or toDate returns true. If
        /// fromDate is later than toDate, no date passes.
        /// </summary>
        public static bool InBetween(this LocalDateTime date, LocalDateTime fromDate, LocalDateTime toDate)
        {
            if (date < fromDate)
                return false;
            if (date > toDate)
                return false;
            return true;
        }

        /// <summary>
        /// Same checks as InBetween, with both bounds included.
        /// </summary>
        public static bool InBetweenInclusive(this LocalDateTime date, LocalDateTime fromDate, LocalDateTime toDate)
        {
            if (date < fromDate)
                return false;
            if (date > toDate)
                return false;
            return true;
        }

        /// <summary>
        /// Both bounds count as outside here, so a date equal to either one returns false. Equal
        /// fromDate and toDate accept nothing.
        /// </summary>
        public static bool InBetweenExclusive(this LocalDateTime date, LocalDateTime fromDate, LocalDateTime toDate)
        {
            if (date <= fromDate)
                return false;
            if (date >= toDate)
                return false;
            return true;
        }

        /// <summary>
        /// Ticks of the unspecified-kind DateTime, counted in 100-nanosecond steps from year 1, so
        /// the keys order the same way as the local values.
        /// </summary>
        public static long Sortable(this LocalDateTime dateTime)
        {
            return dateTime.ToDateTimeUnspecified().Ticks;
        }

        /// <summary>
        /// A missing value gives 0, which sorts no later than any present value.
        /// </summary>
        public static long Sortable(this LocalDateTime? dateTime)
        {
            if (!dateTime.HasValue)
                return 0;
            return dateTime.Value.ToDateTimeUnspecified().Ticks;
        }

        /// <summary>
        /// Ticks of midnight on the same day, so all times on one day share a key.
        /// </summary>
        public static long SortableDate(this LocalDateTime dateTime)
        {
            return dateTime.ToDateTimeUnspecified().Date.Ticks;
        }

        public static long SortableDate(this LocalDateTime? dateTime)
        {
            if (!dateTime.HasValue)
                return 0;
            return dateTime.Value.ToDateTimeUnspecified().Date.Ticks;
        }

        /// <summary>
        /// Milliseconds since midnight, with the fraction cast away; 09:45:30.250 gives 35130250.
        /// </summary>
        public static long SortableTime(this LocalDateTime dateTime)
        {
            return (long)dateTime.ToDateTimeUnspecified().TimeOfDay.TotalMilliseconds;
        }

        public static long SortableTime(this LocalDateTime? dateTime)
        {
            if (!dateTime.HasValue)
                return 0;
            return (long)dateTime.Value.ToDateTimeUnspecified().TimeOfDay.TotalMilliseconds;
        }

        /// <summary>
        /// The inner call resolves to NodaTime's own instance method, because instance methods take
        /// precedence over extension methods, so this does not call itself.
        /// </summary>
        public static System.DateTime ToDateTimeUnspecified(this NodaTime.LocalDateTime dateTime)
        {
            return dateTime.ToDateTimeUnspecified();
        }

        /// <summary>
        /// Null maps to null rather than to a default DateTime.
        /// </summary>
        public static System.DateTime? ToDateTimeUnspecified(this NodaTime.LocalDateTime? dateTime)
        {
            if (!dateTime.HasValue)
                return null;
            return dateTime.Value.ToDateTimeUnspecified();
        }

        /// <summary>
        /// Shared origin for the rounding methods and ToUnixTimeSeconds. It is a public static
        /// field that is not readonly, so assigning it changes the results of all of them.
        /// </summary>
        public static LocalDateTime LocalDateTimeEpoch = new LocalDateTime(1970, 1, 1, 0, 0, 0);
        /// <summary>
        /// Period.Between with only the Seconds unit gives whole elapsed seconds and drops any
        /// fraction; subtracting seconds % 3600 then keeps whole hours. For 10:47:05 on a day after
        /// the epoch, the 2825 seconds past the hour are removed, giving 10:00:00.
        /// </summary>
        public static LocalDateTime RoundToHour(this LocalDateTime localDateTime)
        {
            // Get inverval
            var p = Period.Between(LocalDateTimeEpoch, localDateTime, PeriodUnits.Seconds);

            // Round
            long seconds = p.Seconds;
            seconds -= seconds % 3600; // remove fractions of an hour

            return LocalDateTimeEpoch.PlusSeconds(seconds);
        }

        /// <summary>
        /// Same scheme with 86400 seconds, so for times after the epoch the result is midnight of
        /// the same day.
        /// </summary>
        public static LocalDateTime RoundToDay(this LocalDateTime localDateTime)
        {
            // Get inverval
            var p = Period.Between(LocalDateTimeEpoch, localDateTime, PeriodUnits.Seconds);

            // Round
            long seconds = p.Seconds;
            seconds -= seconds % 86400; // remove fractions of a day

            return LocalDateTimeEpoch.PlusSeconds(seconds);
        }

        /// <summary>
        /// Same scheme with 60 seconds; 10:47:05 becomes 10:47:00.
        /// </summary>
        public static LocalDateTime RoundToMinute(this LocalDateTime localDateTime)
        {
            // Get inverval
            var p = Period.Between(LocalDateTimeEpoch, localDateTime, PeriodUnits.Seconds);

            // Round
            long seconds = p.Seconds;
            seconds -= seconds % 60; // remove fractions of a minute

            return LocalDateTimeEpoch.PlusSeconds(seconds);
        }

        /// <summary>
        /// Only the whole-second truncation of Period.Between applies here, so milliseconds and
        /// smaller parts are dropped.
        /// </summary>
        public static LocalDateTime RoundToSecond(this LocalDateTime localDateTime)
        {
            // Get inverval
            var p = Period.Between(LocalDateTimeEpoch, localDateTime, PeriodUnits.Seconds);

            // Round
            long seconds = p.Seconds;

            return LocalDateTimeEpoch.PlusSeconds(seconds);
        }

        /// <summary>
        /// Whole seconds from the epoch, reading the local value as if it were UTC; times before
        /// the epoch give negative counts.
        /// </summary>
        public static long ToUnixTimeSeconds(this LocalDateTime localDateTime)
        {
            return Period.Between(LocalDateTimeEpoch, localDateTime, PeriodUnits.Seconds).Seconds;
        }

        /// <summary>
        /// The date's ToNumeric value is shifted four decimal places to make room for the HHMM
        /// time, so a time of 14:05 adds 1405.
        /// </summary>
        public static long ToNumericHHMM(this LocalDateTime dateTime)
        {
            return dateTime.Date.ToNumeric() * 10000 + dateTime.TimeOfDay.ToNumericHHMM();
        }
        /// <summary>
        /// Six decimal places here for HHMMSS, so 14:05:09 adds 140509.
        /// </summary>
        public static long ToNumericHHMMSS(this LocalDateTime dateTime)
        {
            return dateTime.Date.ToNumeric() * 1000000 + dateTime.TimeOfDay.ToNumericHHMMSS();
        }
        /// <summary>
        /// Null gives 0 here and in the HHMMSS overload below.
        /// </summary>
        public static long ToNumericHHMM(this LocalDateTime? dateTime)
        {
            if (!dateTime.HasValue)
                return 0;
            return dateTime.Value.ToNumericHHMM();
        }
        public static long ToNumericHHMMSS(this LocalDateTime? dateTime)
        {
            if (!dateTime.HasValue)
                return 0;
            return dateTime.Value.ToNumericHHMMSS();
        }

        /// <summary>
        /// Convert local date time to zoned date time by time zone name with graceful degradation to UTC
        /// 
        /// DateTimeZoneProviders.Bcl attempts to find the correct time zone using the TimeZoneInfo class 
        /// available in .NET. If it cannot find a match for the ID passed in, it falls back to UTC.
        /// http://stackoverflow.com/questions/17227358/can-nodatime-or-c-sharp-convert-from-local-time-to-utc-based-on-a-time-zone-stri
        /// </summary>
        public static ZonedDateTime InZone(
            this LocalDateTime localDateTime,
            string timeZoneString,
            IDateTimeZoneProvider dateTimeZoneProvider)
        {
            // UTC is used for a null or empty name, and also for a name the provider does not
            // know, since GetZoneOrNull returns null in that case.
            var timeZone = DateTimeZone.Utc;
            if (!string.IsNullOrEmpty(timeZoneString))
                timeZone = dateTimeZoneProvider.GetZoneOrNull(timeZoneString) ?? DateTimeZone.Utc;

            // InZoneLeniently moves a skipped local time forward past the gap and picks the
            // earlier of two ambiguous instants, so clock changes do not throw.
            return localDateTime.InZoneLeniently(timeZone);
        }

        /// <summary>
        /// Same UTC fallback as InZone, but reached through exceptions: the provider indexer throws
        /// for an unknown id, and the catch swallows any exception from the lookup or the
        /// conversion.
        /// </summary>
        public static ZonedDateTime InZone_UTCFallback(this LocalDateTime localDateTime, string? zone, IDateTimeZoneProvider timezoneProvider)
        {
            if (!string.IsNullOrEmpty(zone))
            {
                try
                {
                    DateTimeZone tz = timezoneProvider[zone];
                    return localDateTime.InZoneLeniently(tz);
                }
                catch (Exception) { }
            }

            // InUtc takes the local value as UTC wall time without shifting it.
            return localDateTime.InUtc();
        }

    }
}
