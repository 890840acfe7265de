
/*
 * Pairs display strings with a long-backed enum of site search types, numbered 0 to 6.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
	public interface ISiteSearchTypeLocaliser
	{
		string Mobile_Enumeration_SiteSearchType_All { get; }
		string Mobile_Enumeration_SiteSearchType_OffStreet { get; }
		string Mobile_Enumeration_SiteSearchType_OnStreet { get; }
		string Mobile_Enumeration_SiteSearchType_Booking { get; }
		string Mobile_Enumeration_SiteSearchType_Permit { get; }
	}

	public enum SiteSearchTypeEnum : long
	{
		All = 0,
		OffStreet = 1,
		OnStreet = 2,
		Booking = 3,
		Permit = 4,
		/// <summary>
		/// The localiser declares properties only for values 0 to 4, so GrabAndGo (5) and
		/// LocationOnly (6) have none.
		/// </summary>
		GrabAndGo = 5,
		LocationOnly = 6
	}
}
