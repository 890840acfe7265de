using NodaTime;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.CommonLib.Extensions;

public static class LocalDateExtensions
{
    /// <summary>
    /// The date in words relative to referenceDate (usually today): Today, Yesterday, Tomorrow;
    /// within the week before or after, Last/Next with the short weekday ("Last Mon", "This Fri"),
    /// where the localisation has those words; else format with its named tokens filled in: {day} short weekday, {d} day of the month,
    /// {th} its ordinal suffix, {month} short month, {yyyy} year (e.g. "{day} {d}{th} {month} {yyyy}").
    /// </summary>
    public static string NiceDate(this LocalDate date, LocalDate referenceDate, string format, ICommonLocalisationProvider localisation)
    {
        int days = Period.Between(referenceDate, date, PeriodUnits.Days).Days;
        string weekday = WeekdayShort(date.DayOfWeek, localisation);

        switch (days)
        {
            case 0: return localisation.Today;
            case 1: return localisation.Tomorrow;
            case -1: return localisation.Yesterday;
            case > 1 and < 7 when localisation.Next != null: return string.Format(localisation.Next, weekday);
            case < -1 and > -7 when localisation.Last != null: return string.Format(localisation.Last, weekday);
        }

        return format
            .Replace("{day}", weekday)
            .Replace("{d}", date.Day.ToString())
            .Replace("{th}", OrdinalIndicator(date.Day, localisation))
            .Replace("{month}", MonthShort(date.Month, localisation))
            .Replace("{yyyy}", date.Year.ToString());
    }

    private static string OrdinalIndicator(int day, ICommonLocalisationProvider localisation)
    {
        if (day is 11 or 12 or 13) return localisation.OrdinalIndicator_th;

        return (day % 10) switch
        {
            1 => localisation.OrdinalIndicator_st,
            2 => localisation.OrdinalIndicator_nd,
            3 => localisation.OrdinalIndicator_rd,
            _ => localisation.OrdinalIndicator_th
        };
    }

    private static string WeekdayShort(IsoDayOfWeek day, ICommonLocalisationProvider localisation) => day switch
    {
        IsoDayOfWeek.Monday => localisation.Mon_Short,
        IsoDayOfWeek.Tuesday => localisation.Tue_Short,
        IsoDayOfWeek.Wednesday => localisation.Wed_Short,
        IsoDayOfWeek.Thursday => localisation.Thu_Short,
        IsoDayOfWeek.Friday => localisation.Fri_Short,
        IsoDayOfWeek.Saturday => localisation.Sat_Short,
        _ => localisation.Sun_Short
    };

    private static string MonthShort(int month, ICommonLocalisationProvider localisation) => month switch
    {
        1 => localisation.Jan_Short,
        2 => localisation.Feb_Short,
        3 => localisation.Mar_Short,
        4 => localisation.Apr_Short,
        5 => localisation.May_Short,
        6 => localisation.Jun_Short,
        7 => localisation.Jul_Short,
        8 => localisation.Aug_Short,
        9 => localisation.Sep_Short,
        10 => localisation.Oct_Short,
        11 => localisation.Nov_Short,
        _ => localisation.Dec_Short
    };
}
