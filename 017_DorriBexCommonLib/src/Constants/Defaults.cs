// ReSharper disable StringLiteralTypo

namespace DorriBex.CommonLib.Constants
{
	/// <summary>
	/// English text for enumeration members. Every constant name matches a property of the
	/// localiser interfaces in Enumerations, for example Common_Enumeration_Salutation_Mr in
	/// ISalutationLocaliser, so each value can stand as the English text for the matching property.
	/// </summary>
	public class Defaults
		{
			#region Common

			#region Enumeration

			#region Country
			/// <summary>
			/// Match the CountryEnum members; Unknown corresponds to the zero value.
			/// </summary>
			public const string Common_Enumeration_Country_Unknown = "Unknown";
			public const string Common_Enumeration_Country_Australia = "Australia";
			public const string Common_Enumeration_Country_Canada = "Canada";
			public const string Common_Enumeration_Country_USA = "USA";
			#endregion
		
			#region DayOfTheWeek 
			/// <summary>
			/// Short day names in DayOfTheWeekEnum order, from Mon (1) to Sun (7).
			/// </summary>
			public const string Common_Enumeration_DayOfTheWeek_Mon = "Mon";
			public const string Common_Enumeration_DayOfTheWeek_Tue = "Tue";
			public const string Common_Enumeration_DayOfTheWeek_Wed = "Wed";
			public const string Common_Enumeration_DayOfTheWeek_Thu = "Thu";
			public const string Common_Enumeration_DayOfTheWeek_Fri = "Fri";
			public const string Common_Enumeration_DayOfTheWeek_Sat = "Sat";
			public const string Common_Enumeration_DayOfTheWeek_Sun = "Sun";
			
			/// <summary>
			/// Group labels: EveryDay, WeekEnds and WeekDays match the combined flags in DaysEnum.
			/// PublicHoliday has no member in either day enumeration.
			/// </summary>
			public const string Common_Enumeration_DayOfTheWeek_EveryDay = "Every Day";
			public const string Common_Enumeration_DayOfTheWeek_WeekEnds = "Week Ends";
			public const string Common_Enumeration_DayOfTheWeek_WeekDays = "Week Days";
			public const string Common_Enumeration_DayOfTheWeek_PublicHoliday = "Public Holidays";
			#endregion
		
			#region DeviceType 
			public const string Common_Enumeration_DeviceType_Unknown = "Unknown";
			public const string Common_Enumeration_DeviceType_Android = "Android";
			public const string Common_Enumeration_DeviceType_iOS = "iOS";
			#endregion
		
			#region Gender 
			public const string Common_Enumeration_Gender_Male = "Male";
			public const string Common_Enumeration_Gender_Female = "Female";
			public const string Common_Enumeration_Gender_UnSpecified = "Unspecified";
			#endregion
		
			#region Salutation 
			/// <summary>
			/// Labels for every SalutationEnum member, including Unknown, which the dictionaries
			/// built by SalutationGuid leave out.
			/// </summary>
			public const string Common_Enumeration_Salutation_Unknown = "Unknown";
			public const string Common_Enumeration_Salutation_Mr = "Mr";
			public const string Common_Enumeration_Salutation_Mrs = "Mrs";
			public const string Common_Enumeration_Salutation_Miss = "Miss";
			public const string Common_Enumeration_Salutation_Ms = "Ms";
			public const string Common_Enumeration_Salutation_Doctor = "Doctor";
			public const string Common_Enumeration_Salutation_Judge = "Judge";
			public const string Common_Enumeration_Salutation_Priest = "Priest";
			#endregion
		#endregion
		
		#endregion
	
	}
}
