/*
 * Computes calendar periods around a ZonedDateTime, along with sort keys, rounding, numeric
 * encodings and date offsets, all in that value's own time zone. Each period method sets dateFrom
 * to the start of day of the period's first date and dateTo to one second before the start of the
 * next period. Each short overload forwards with number 0. The number argument shifts the base
 * period by whole weeks, months, quarters, half-years or years; the Previous methods then step one
 * period back from that base, while the Current methods use the base itself. Start of day comes
 * from the zone, so a day whose midnight is skipped starts at its first valid instant.
 */
using NodaTime;

namespace DorriBex.CommonLib.Extensions;
public static class ZonedDateTimeExtension
{
    public static void PreviousWeek(
        this ZonedDateTime dateTime,
        IsoDayOfWeek day,
        out ZonedDateTime dateFrom,
        out ZonedDateTime dateTo)
    {
        dateTime.PreviousWeek(0, day, out dateFrom, out dateTo);
    }

    /// <summary>
    /// The base is the most recent occurrence of day, including today. For example, on a Monday
    /// with day = Monday, the returned week is the one ending just before today. A positive
    /// number moves forward by whole weeks.
    /// </summary>
    public static void PreviousWeek(
        this ZonedDateTime dateTime,
        int number,
        IsoDayOfWeek day,
        out ZonedDateTime dateFrom,
        out ZonedDateTime dateTo)
    {
        // Previous returns a date strictly before its start, so stepping forward a day first lets
        // today count. On a Wednesday with day = Monday, tomorrow is Thursday and the base is the
        // Monday two days earlier. dateFrom is then the Monday a week before that, and dateTo is
        // the Sunday before the base at 23:59:59.
        var baseDate = dateTime.Date.PlusDays(1).Previous(day);
        // number = -1 moves the base back a week, returning the week before the previous one; 0
        // leaves the base unchanged.
        if (number != default)
            baseDate = baseDate.PlusDays(7 * number);

        dateFrom = dateTime.Zone.AtStartOfDay(baseDate.PlusDays(-7));
        // The end is one second before the base's start of day, so an instant inside the period's
        // last second, such as 23:59:59.5, lies after dateTo.
        dateTo = dateTime.Zone.AtStartOfDay(baseDate).PlusSeconds(-1);
    }

    public static void PreviousMonth(
        this ZonedDateTime dateTime,
        out ZonedDateTime dateFrom,
        out ZonedDateTime dateTo)
    {
        dateTime.PreviousMonth(0, out dateFrom, out dateTo);
    }

    public static void PreviousMonth(
        this ZonedDateTime dateTime,
        int number,
        out ZonedDateTime dateFrom,
        out ZonedDateTime dateTo)
    {
        var localDate = dateTime.Date;
        // The base is the first of the current month. For a time in month 3, the result runs from
        // the first of month 2 to the last second of month 2.
        var baseDate = new LocalDate(localDate.Year, localDate.Month, 1);
        // A negative number moves back, so -1 from month 3 returns month 1, two months before the
        // current one.
        if (number != default)
            baseDate = baseDate.PlusMonths(number);

        dateFrom = dateTime.Zone.AtStartOfDay(baseDate.PlusMonths(-1));
        // This end is one second before the next month starts, as the other periods use.
        dateTo = dateTime.Zone.AtStartOfDay(baseDate).PlusSeconds(-1);
    }

    public static void PreviousQuarter(
        this ZonedDateTime dateTime,
        out ZonedDateTime dateFrom,
        out ZonedDateTime dateTo)
    {
        dateTime.PreviousQuarter(0, out dateFrom, out dateTo);
    }

    public static void PreviousQuarter(
        this ZonedDateTime dateTime,
        int number,
        out ZonedDateTime dateFrom,
        out ZonedDateTime dateTo)
    {
        LocalDate localDate = dateTime.Date;
        LocalDate dtBaseQuarter;

        // Months 1-3, 4-6, 7-9 and 10-12 map to the first day of their quarter. Month 5 gives a
        // base on day 1 of month 4, so the previous quarter runs from day 1 of month 1 to the end
        // of month 3.
        if (localDate.Month < 4) // q1
        {
            dtBaseQuarter = new LocalDate(localDate.Year, 1, 1);
        }
        else if (localDate.Month < 7) // q2
        {
            dtBaseQuarter = new LocalDate(localDate.Year, 4, 1);
        }
        else if (localDate.Month < 10) // q3
        {
            dtBaseQuarter = new LocalDate(localDate.Year, 7, 1);
        }
        else // q4
        {
            dtBaseQuarter = new LocalDate(localDate.Year, 10, 1);
        }
        if (number != default)
            dtBaseQuarter = dtBaseQuarter.PlusMonths(3 * number);
        dateFrom = dateTime.Zone.AtStartOfDay(dtBaseQuarter.PlusMonths(-3));
        dateTo = dateTime.Zone.AtStartOfDay(dtBaseQuarter).PlusSeconds(-1);
    }

    public static void PreviousHalfYear(
        this ZonedDateTime dateTime,
        out ZonedDateTime dateFrom,
        out ZonedDateTime dateTo)
    {
        dateTime.PreviousHalfYear(0, out dateFrom, out dateTo);
    }

    public static void PreviousHalfYear(
        this ZonedDateTime dateTime,
        int number,
        out ZonedDateTime dateFrom,
        out ZonedDateTime dateTo)
    {
        var localDate = dateTime.Date;
        LocalDate dtBaseSemester;
        // Months 1-6 map to day 1 of month 1, and months 7-12 map to day 1 of month 7. In month 8,
        // the previous half-year runs from month 1 through the end of month 6.
        if (localDate.Month < 7)
        {
            dtBaseSemester = new LocalDate(localDate.Year, 1, 1);
        }
        else
        {
            dtBaseSemester = new LocalDate(localDate.Year, 7, 1);
        }
        if (number != default)
            dtBaseSemester = dtBaseSemester.PlusMonths(6 * number);

        dateFrom = dateTime.Zone.AtStartOfDay(dtBaseSemester.PlusMonths(-6));
        dateTo = dateTime.Zone.AtStartOfDay(dtBaseSemester).PlusSeconds(-1);
    }

    public static void PreviousYear(
        this ZonedDateTime dateTime,
        out ZonedDateTime dateFrom,
        out ZonedDateTime dateTo)
    {
        dateTime.PreviousYear(0, out dateFrom, out dateTo);
    }

    public static void PreviousYear(
        this ZonedDateTime dateTime,
        int number,
        out ZonedDateTime dateFrom,
        out ZonedDateTime dateTo)
    {
        var localDate = dateTime.Date;
        // number is added to the year directly, so number = -1 returns the year two before the
        // current one.
        var baseDate = new LocalDate(localDate.Year + number, 1, 1);

        dateFrom = dateTime.Zone.AtStartOfDay(baseDate.PlusYears(-1));
        dateTo = dateTime.Zone.AtStartOfDay(baseDate).PlusSeconds(-1);
    }

    public static void CurrentWeek(
        this ZonedDateTime dateTime,
        IsoDayOfWeek day,
        out ZonedDateTime dateFrom,
        out ZonedDateTime dateTo)
    {
        dateTime.CurrentWeek(0, day, out dateFrom, out dateTo);
    }

    /// <summary>
    /// The week starts on the most recent occurrence of day, including today. So on that weekday
    /// itself, the current week begins today.
    /// </summary>
    public static void CurrentWeek(
        this ZonedDateTime dateTime,
        int number,
        IsoDayOfWeek day,
        out ZonedDateTime dateFrom,
        out ZonedDateTime dateTo)
    {
        // Same base as PreviousWeek. On the day before the chosen weekday, the week started six
        // days earlier.
        var baseDate = dateTime.Date.PlusDays(1).Previous(day);
        if (number != default)
            baseDate = baseDate.PlusDays(7 * number);

        dateFrom = dateTime.Zone.AtStartOfDay(baseDate);
        // The end is the start of the day seven days after the base, minus one second, which gives
        // 23:59:59 on the sixth day after dateFrom.
        dateTo = dateTime.Zone.AtStartOfDay(baseDate.PlusDays(7)).PlusSeconds(-1);
    }

    public static void CurrentMonth(
        this ZonedDateTime dateTime,
        out ZonedDateTime dateFrom,
        out ZonedDateTime dateTo)
    {
        dateTime.CurrentMonth(0, out dateFrom, out dateTo);
    }

    public static void CurrentMonth(
        this ZonedDateTime dateTime,
        int number,
        out ZonedDateTime dateFrom,
        out ZonedDateTime dateTo)
    {
        var localDate = dateTime.Date;
        var baseDate = new LocalDate(localDate.Year, localDate.Month, 1);
        // number = 1 gives the next month, and -1 gives the previous one.
        if (number != default)
            baseDate = baseDate.PlusMonths(number);

        dateFrom = dateTime.Zone.AtStartOfDay(baseDate);
        // As in PreviousMonth, the end is one second before the next month.
        dateTo = dateTime.Zone.AtStartOfDay(baseDate.PlusMonths(1)).PlusSeconds(-1);
    }

    public static void CurrentQuarter(
        this ZonedDateTime dateTime,
        out ZonedDateTime dateFrom,
        out ZonedDateTime dateTo)
    {
        dateTime.CurrentQuarter(0, out dateFrom, out dateTo);
    }

    public static void CurrentQuarter(
        this ZonedDateTime dateTime,
        int number,
        out ZonedDateTime dateFrom,
        out ZonedDateTime dateTo)
    {
        LocalDate localDate = dateTime.Date;
        LocalDate dtBaseQuarter;

        // Quarters are found as in PreviousQuarter. A time in month 11 gives a base on day 1 of
        // month 10 and an end at the last second of month 12.
        if (localDate.Month < 4) // q1
        {
            dtBaseQuarter = new LocalDate(localDate.Year, 1, 1);
        }
        else if (localDate.Month < 7) // q2
        {
            dtBaseQuarter = new LocalDate(localDate.Year, 4, 1);
        }
        else if (localDate.Month < 10) // q3
        {
            dtBaseQuarter = new LocalDate(localDate.Year, 7, 1);
        }
        else // q4
        {
            dtBaseQuarter = new LocalDate(localDate.Year, 10, 1);
        }
        if (number != default)
            dtBaseQuarter = dtBaseQuarter.PlusMonths(3 * number);
        dateFrom = dateTime.Zone.AtStartOfDay(dtBaseQuarter);
        dateTo = dateTime.Zone.AtStartOfDay(dtBaseQuarter.PlusMonths(3)).PlusSeconds(-1);
    }

    public static void CurrentHalfYear(
        this ZonedDateTime dateTime,
        out ZonedDateTime dateFrom,
        out ZonedDateTime dateTo)
    {
        dateTime.CurrentHalfYear(0, out dateFrom, out dateTo);
    }

    public static void CurrentHalfYear(
        this ZonedDateTime dateTime,
        int number,
        out ZonedDateTime dateFrom,
        out ZonedDateTime dateTo)
    {
        var localDate = dateTime.Date;
        LocalDate dtBaseSemester;
        // A time in month 2 gives day 1 of month 1 through the last second of month 6.
        if (localDate.Month < 7)
        {
            dtBaseSemester = new LocalDate(localDate.Year, 1, 1);
        }
        else
        {
            dtBaseSemester = new LocalDate(localDate.Year, 7, 1);
        }
        if (number != default)
            dtBaseSemester = dtBaseSemester.PlusMonths(6 * number);

        dateFrom = dateTime.Zone.AtStartOfDay(dtBaseSemester);
        dateTo = dateTime.Zone.AtStartOfDay(dtBaseSemester.PlusMonths(6)).PlusSeconds(-1);
    }

    public static void CurrentYear(
        this ZonedDateTime dateTime,
        out ZonedDateTime dateFrom,
        out ZonedDateTime dateTo)
    {
        dateTime.CurrentYear(0, out dateFrom, out dateTo);
    }

    public static void CurrentYear(
        this ZonedDateTime dateTime,
        int number,
        out ZonedDateTime dateFrom,
        out ZonedDateTime dateTo)
    {
        var localDate = dateTime.Date;
        // number is added to the year directly; 0 gives the year of dateTime.
        var baseDate = new LocalDate(localDate.Year + number, 1, 1);

        dateFrom = dateTime.Zone.AtStartOfDay(baseDate);
        dateTo = dateTime.Zone.AtStartOfDay(baseDate.PlusYears(1)).PlusSeconds(-1);
    }

    /// <summary>
    /// Ticks of the zone's local wall-clock value rather than of the instant, so values in
    /// different zones compare by their clock readings.
    /// </summary>
    public static long Sortable(this ZonedDateTime dateTime)
    {
        return dateTime.ToDateTimeUnspecified().Ticks;
    }

    /// <summary>
    /// A missing value gives 0.
    /// </summary>
    public static long Sortable(this ZonedDateTime? dateTime)
    {
        if (!dateTime.HasValue)
            return 0;
        return dateTime.Value.ToDateTimeUnspecified().Ticks;
    }

    /// <summary>
    /// Ticks of local midnight on the same date.
    /// </summary>
    public static long SortableDate(this ZonedDateTime dateTime)
    {
        return dateTime.ToDateTimeUnspecified().Date.Ticks;
    }

    public static long SortableDate(this ZonedDateTime? dateTime)
    {
        if (!dateTime.HasValue)
            return 0;
        return dateTime.Value.ToDateTimeUnspecified().Date.Ticks;
    }

    /// <summary>
    /// Milliseconds since local midnight, with the fraction truncated.
    /// </summary>
    public static long SortableTime(this ZonedDateTime dateTime)
    {
        return (long)dateTime.ToDateTimeUnspecified().TimeOfDay.TotalMilliseconds;
    }

    public static long SortableTime(this ZonedDateTime? dateTime)
    {
        if (!dateTime.HasValue)
            return 0;
        return (long)dateTime.Value.ToDateTimeUnspecified().TimeOfDay.TotalMilliseconds;
    }

    /// <summary>
    /// Returns the zone's start of that date, which is not necessarily 00:00 where midnight is
    /// skipped.
    /// </summary>
    public static ZonedDateTime RoundToDay(this ZonedDateTime dateTime)
    {
        return dateTime.Zone.AtStartOfDay(dateTime.Date);
    }

    /// <summary>
    /// PlusHours adds elapsed time to the day's start. At 14:37:12, on a day starting at 00:00
    /// under a single offset, the result is 14:00:00.
    /// </summary>
    public static ZonedDateTime RoundToHour(this ZonedDateTime dateTime)
    {
        return dateTime.Zone.AtStartOfDay(dateTime.Date).PlusHours(dateTime.Hour);
    }

    /// <summary>
    /// The minutes are added after the hours, so 14:37:12 becomes 14:37:00 under the same
    /// conditions as RoundToHour.
    /// </summary>
    public static ZonedDateTime RoundToMinute(this ZonedDateTime dateTime)
    {
        return dateTime.Zone.AtStartOfDay(dateTime.Date)
            .PlusHours(dateTime.Hour)
            .PlusMinutes(dateTime.Minute);
    }

    /// <summary>
    /// Null gives 0.
    /// </summary>
    public static long ToNumeric(this ZonedDateTime? date)
    {
        if (!date.HasValue)
            return 0;

        return date.Value.ToNumeric();
    }

    /// <summary>
    /// Computes (Year*100 + Month)*100 + Day. For example, year 2024, month 3, day 5 gives
    /// 20240305.
    /// </summary>
    public static long ToNumeric(this ZonedDateTime date)
    {
        return (((date.Year) * 100) + date.Month) * 100 + date.Day;
    }

    /// <summary>
    /// The date's ToNumeric value is shifted four decimal places to hold the HHMM value from
    /// LocalTimeExtension, so 14:05 adds 1405.
    /// </summary>
    public static long ToNumericHHMM(this ZonedDateTime dateTime)
    {
        return dateTime.Date.ToNumeric() * 10000 + dateTime.TimeOfDay.ToNumericHHMM();
    }

    /// <summary>
    /// Six decimal places here for HHMMSS, so 14:05:09 adds 140509.
    /// </summary>
    public static long ToNumericHHMMSS(this ZonedDateTime dateTime)
    {        
        return dateTime.Date.ToNumeric() * 1000000 + dateTime.TimeOfDay.ToNumericHHMMSS();
    }

    /// <summary>
    /// Null gives 0 in both nullable encodings.
    /// </summary>
    public static long ToNumericHHMM(this ZonedDateTime? dateTime)
    {
        if (!dateTime.HasValue)
            return 0;
        return dateTime.Value.ToNumericHHMM();
    }

    public static long ToNumericHHMMSS(this ZonedDateTime? dateTime)
    {
        if (!dateTime.HasValue)
            return 0;
        return dateTime.Value.ToNumericHHMMSS();
    }

    #region DOWMY

    /// <summary>
    /// Moves n whole days from the date, which may be negative, and returns that day's start in the
    /// same zone; the time of day is discarded.
    /// </summary>
    public static ZonedDateTime DayAnniversary(this ZonedDateTime dateTime, int n)
    {
        var baseDate = dateTime.Date;

        if (n != default)
            baseDate = baseDate.PlusDays(n);

        return dateTime.Zone.AtStartOfDay(baseDate);
    }

    /// <summary>
    /// PlusYears keeps the month and day, clamping a leap day to day 28 of month 2 in a non-leap
    /// year.
    /// </summary>
    public static ZonedDateTime YearAnniversary(this ZonedDateTime dateTime, int n)
    {
        var baseDate = dateTime.Date;
        if (n != default)
            baseDate = baseDate.PlusYears(n);

        return dateTime.Zone.AtStartOfDay(baseDate);
    }

    /// <summary>
    /// PlusMonths clamps to the end of a shorter month, so day 31 of month 1 plus 1 gives the last
    /// day of month 2.
    /// </summary>
    public static ZonedDateTime MonthAnniversary(this ZonedDateTime dateTime, int n)
    {
        var baseDate = dateTime.Date;
        if (n != default)
            baseDate = baseDate.PlusMonths(n);

        return dateTime.Zone.AtStartOfDay(baseDate);
    }

    #endregion

}
