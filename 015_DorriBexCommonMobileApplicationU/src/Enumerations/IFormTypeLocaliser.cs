
/*
 * Declares display strings for three form types: Unknown, Booking and Permit.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
	public interface IFormTypeLocaliser
	{
		string Mobile_Enumeration_FormType_Unknown { get; }
		string Mobile_Enumeration_FormType_Booking { get; }
		string Mobile_Enumeration_FormType_Permit { get; }
	}
}
