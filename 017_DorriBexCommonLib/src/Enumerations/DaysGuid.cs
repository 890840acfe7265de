/*
 * Builds a list of localised labels for a DaysEnum value: a single summary label for a whole
 * group, otherwise one label per day. GetDescriptions does the work, and the GetDescription
 * extension only forwards to it so the call can be written on the value itself.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using DorriBex.CommonLib.Extensions;
using DorriBex.CommonLib.Interfaces;
using DorriBex.CommonLib.Serialization;
using DorriBex.CommonLib.TypeConverters;

namespace DorriBex.CommonLib.Enumerations
{
    public static class DaysGuid
    {
        public static List<string> GetDescriptions
        (
            DaysEnum                  days,
            IDayOfTheWeekLocaliser localiser
        )
        {
            var days_descriptions = new List<string>();

            // The three group values are tested by exact equality before any flag test. Only a
            // value equal to EveryDay, WeekDays or WeekEnds gets the single summary label, and any
            // other combination falls through to the day-by-day branch.
            if (days == DaysEnum.EveryDay)
            {
                days_descriptions.Add(localiser.Common_Enumeration_DayOfTheWeek_EveryDay);
            }
            else
            if (days == DaysEnum.WeekDays)
            {
                days_descriptions.Add(localiser.Common_Enumeration_DayOfTheWeek_WeekDays);
            }
            else
            if (days == DaysEnum.WeekEnds)
            {
                days_descriptions.Add(localiser.Common_Enumeration_DayOfTheWeek_WeekEnds);
            }
            else
            {
                // Each set flag adds its own label, always in Mon to Sun order regardless of how
                // the value was built. For example, Mon|Wed gives two entries, Monday's text then
                // Wednesday's, and a value with none of these flags leaves the list empty.
                if (days.HasFlag(DaysEnum.Mon)) days_descriptions.Add(localiser.Common_Enumeration_DayOfTheWeek_Mon);
                if (days.HasFlag(DaysEnum.Tue)) days_descriptions.Add(localiser.Common_Enumeration_DayOfTheWeek_Tue);
                if (days.HasFlag(DaysEnum.Wed)) days_descriptions.Add(localiser.Common_Enumeration_DayOfTheWeek_Wed);
                if (days.HasFlag(DaysEnum.Thu)) days_descriptions.Add(localiser.Common_Enumeration_DayOfTheWeek_Thu);
                if (days.HasFlag(DaysEnum.Fri)) days_descriptions.Add(localiser.Common_Enumeration_DayOfTheWeek_Fri);
                if (days.HasFlag(DaysEnum.Sat)) days_descriptions.Add(localiser.Common_Enumeration_DayOfTheWeek_Sat);
                if (days.HasFlag(DaysEnum.Sun)) days_descriptions.Add(localiser.Common_Enumeration_DayOfTheWeek_Sun);
            }

            return days_descriptions;
        }


        /// <summary>
        /// Returns the list rather than one joined string, so callers choose how to join the
        /// entries.
        /// </summary>
        public static List<string> GetDescription
        (
            this DaysEnum          days,
            IDayOfTheWeekLocaliser localiser
        )
        {
            return GetDescriptions(days,localiser);
        }
    }

}
