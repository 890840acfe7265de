/*
 * Display text for the seven DayOfTheWeekEnum days plus group labels, each named like its English
 * constant in Defaults.
 */
namespace DorriBex.CommonLib.Enumerations
{
    public interface IDayOfTheWeekLocaliser
    {
        string Common_Enumeration_DayOfTheWeek_Mon { get; }
		string Common_Enumeration_DayOfTheWeek_Tue { get; }
		string Common_Enumeration_DayOfTheWeek_Wed { get; }
		string Common_Enumeration_DayOfTheWeek_Thu { get; }
		string Common_Enumeration_DayOfTheWeek_Fri { get; }
		string Common_Enumeration_DayOfTheWeek_Sat { get; }
		string Common_Enumeration_DayOfTheWeek_Sun { get; }
		
		/// <summary>
		/// EveryDay, WeekEnds and WeekDays label the combined flags in DaysEnum; PublicHoliday has
		/// no member in either day enumeration.
		/// </summary>
		string Common_Enumeration_DayOfTheWeek_EveryDay { get; }
		string Common_Enumeration_DayOfTheWeek_WeekEnds { get; }
		string Common_Enumeration_DayOfTheWeek_WeekDays { get; }
		string Common_Enumeration_DayOfTheWeek_PublicHoliday { get; }
    }
}
