
/*
 * Declares read-only display strings for five alert object types: Unknown, Session, Card, Permit
 * and Booking, each supplied by an implementing localiser.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
	public interface IAlertObjectTypeLocaliser
	{
		string Mobile_Enumeration_AlertObjectType_Unknown { get; }
		string Mobile_Enumeration_AlertObjectType_Session { get; }
		string Mobile_Enumeration_AlertObjectType_Card { get; }
		string Mobile_Enumeration_AlertObjectType_Permit { get; }
		string Mobile_Enumeration_AlertObjectType_Booking { get; }
	}
}
