
/*
 * Pairs display strings for mobile settings with a long-backed enum; five of the settings are URL
 * entries, and Unknown sits at zero.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
	public interface IMobileSettingLocaliser
	{
		string Mobile_Enumeration_MobileSetting_Unknown { get; }
		string Mobile_Enumeration_MobileSetting_Terms_Url { get; }
		string Mobile_Enumeration_MobileSetting_Privacy_Url { get; }
		string Mobile_Enumeration_MobileSetting_CreditCard_Url { get; }
		string Mobile_Enumeration_MobileSetting_Support_Url { get; }
		string Mobile_Enumeration_MobileSetting_Faq_Url { get; }
	}

	public enum MobileSettingEnum : long
	{
		Unknown = 0,
		/// <summary>
		/// The members after Unknown take implicit values, so Terms_Url is 1 and Faq_Url is 5, and
		/// reordering them changes those numbers.
		/// </summary>
		Terms_Url,
		Privacy_Url,
		CreditCard_Url,
		Support_Url,
		Faq_Url
	}
}
