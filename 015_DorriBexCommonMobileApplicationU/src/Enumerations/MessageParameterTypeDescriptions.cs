
/*
 * Pairs an interface of display strings with a long-backed enum of message parameter types, with
 * one property named after each member.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
	public interface IMessageParameterTypeLocaliser
	{
		string Mobile_Enumeration_MessageParameterType_StringType { get; }
		string Mobile_Enumeration_MessageParameterType_DateTimeType { get; }
		string Mobile_Enumeration_MessageParameterType_CurrencyType { get; }
	}

	public enum MessageParameterTypeEnum : long
	{
		/// <summary>
		/// StringType is 0, so a default value counts as a string parameter.
		/// </summary>
		StringType = 0,
		DateTimeType = 1,
		CurrencyType = 2
	}
}
