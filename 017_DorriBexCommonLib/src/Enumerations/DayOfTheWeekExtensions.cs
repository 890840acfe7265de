/*
 * Turns day-of-the-week values into localised text read from an IDayOfTheWeekLocaliser, whether
 * they are held as the DayOfTheWeekGuid wrapper or as DayOfTheWeekEnum, and converts the enum form
 * into the wrapper. Each nullable overload handles the missing case itself and then delegates to
 * its non-nullable twin. Each twin tests the seven days in turn from Mon to Sun and returns at the
 * first match. A value that matches none of the seven falls back to an empty description, or to
 * Mon when converting.
 */
namespace DorriBex.CommonLib.Enumerations
{
    public static class DayOfTheWeekExtensions
    {
        /// <summary>
        /// A null guid gives an empty string at once, without reading anything from the localiser.
        /// </summary>
        public static string GetDescription(this DayOfTheWeekGuid? guid, IDayOfTheWeekLocaliser localisationRepository)
        {
            if (!guid.HasValue)
            {
                return "";
            }

            return GetDescription(guid.Value,localisationRepository);
        }


        public static string GetDescription
        (
            this DayOfTheWeekGuid      guid,
            IDayOfTheWeekLocaliser localisationRepository
        )
        {
            // Comparison goes through the == operator of DayOfTheWeekGuid. The first matching day
            // wins, and its text comes from the localiser property ending in that day's name.
            if (guid == DayOfTheWeekGuid.Mon  ) return localisationRepository.Common_Enumeration_DayOfTheWeek_Mon;
            if (guid == DayOfTheWeekGuid.Tue  ) return localisationRepository.Common_Enumeration_DayOfTheWeek_Tue;
            if (guid == DayOfTheWeekGuid.Wed  ) return localisationRepository.Common_Enumeration_DayOfTheWeek_Wed;
            if (guid == DayOfTheWeekGuid.Thu  ) return localisationRepository.Common_Enumeration_DayOfTheWeek_Thu;
            if (guid == DayOfTheWeekGuid.Fri  ) return localisationRepository.Common_Enumeration_DayOfTheWeek_Fri;
            if (guid == DayOfTheWeekGuid.Sat  ) return localisationRepository.Common_Enumeration_DayOfTheWeek_Sat;
            if (guid == DayOfTheWeekGuid.Sun  ) return localisationRepository.Common_Enumeration_DayOfTheWeek_Sun;

            // This is reached for any guid other than the seven named days, and it gives the same
            // empty string as the null overload.
            return "";
        }

        public static string GetDescription(this DayOfTheWeekEnum? type, IDayOfTheWeekLocaliser localisationRepository)
        {
            if (!type.HasValue)
            {
                return "";
            }

            return GetDescription(type.Value,localisationRepository);
        }


        public static string GetDescription
        (
            this DayOfTheWeekEnum      type,
            IDayOfTheWeekLocaliser localisationRepository
        )
        {
            // This chain mirrors the guid overload above case for case, so both forms of the same
            // day yield the same localiser text. A day added to one chain needs adding to the
            // other.
            if (type == DayOfTheWeekEnum.Mon  ) return localisationRepository.Common_Enumeration_DayOfTheWeek_Mon;
            if (type == DayOfTheWeekEnum.Tue  ) return localisationRepository.Common_Enumeration_DayOfTheWeek_Tue;
            if (type == DayOfTheWeekEnum.Wed  ) return localisationRepository.Common_Enumeration_DayOfTheWeek_Wed;
            if (type == DayOfTheWeekEnum.Thu  ) return localisationRepository.Common_Enumeration_DayOfTheWeek_Thu;
            if (type == DayOfTheWeekEnum.Fri  ) return localisationRepository.Common_Enumeration_DayOfTheWeek_Fri;
            if (type == DayOfTheWeekEnum.Sat  ) return localisationRepository.Common_Enumeration_DayOfTheWeek_Sat;
            if (type == DayOfTheWeekEnum.Sun  ) return localisationRepository.Common_Enumeration_DayOfTheWeek_Sun;

            return "";
        }


        /// <summary>
        /// Converts the enum form to the wrapper by comparing against each named day; the nullable
        /// overload below relies on it for its non-null case.
        /// </summary>
        public static DayOfTheWeekGuid ToGuid(this DayOfTheWeekEnum type)
        {
            if (type == DayOfTheWeekEnum.Mon  ) return DayOfTheWeekGuid.Mon;
            if (type == DayOfTheWeekEnum.Tue  ) return DayOfTheWeekGuid.Tue;
            if (type == DayOfTheWeekEnum.Wed  ) return DayOfTheWeekGuid.Wed;
            if (type == DayOfTheWeekEnum.Thu  ) return DayOfTheWeekGuid.Thu;
            if (type == DayOfTheWeekEnum.Fri  ) return DayOfTheWeekGuid.Fri;
            if (type == DayOfTheWeekEnum.Sat  ) return DayOfTheWeekGuid.Sat;
            if (type == DayOfTheWeekEnum.Sun  ) return DayOfTheWeekGuid.Sun;

            // Any enum value outside the seven days, for example a cast integer with no named
            // member, comes back as Mon rather than failing.
            return DayOfTheWeekGuid.Mon;
        }


        /// <summary>
        /// Keeps null as null instead of defaulting, whereas the non-nullable overload turns
        /// unmatched values into Mon.
        /// </summary>
        public static DayOfTheWeekGuid? ToGuid(this DayOfTheWeekEnum? type)
        {
            if (!type.HasValue)
            {
                return null;
            }

            return  ToGuid(type.Value);
        }
    }

}
