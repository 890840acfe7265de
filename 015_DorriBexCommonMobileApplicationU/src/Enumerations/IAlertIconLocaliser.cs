
/*
 * Declares nine read-only display strings for alert icons, one per icon kind, for an implementing
 * localiser to supply.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
	public interface IAlertIconLocaliser
	{
		/// <summary>
		/// Unknown has its own text, so there is a label for an icon kind outside the eight named
		/// ones.
		/// </summary>
		string Mobile_Enumeration_AlertIcon_Unknown { get; }
		string Mobile_Enumeration_AlertIcon_Info { get; }
		string Mobile_Enumeration_AlertIcon_Tick { get; }
		string Mobile_Enumeration_AlertIcon_Warning { get; }
		string Mobile_Enumeration_AlertIcon_ParkingMeter { get; }
		string Mobile_Enumeration_AlertIcon_Parking { get; }
		string Mobile_Enumeration_AlertIcon_Payment { get; }
		string Mobile_Enumeration_AlertIcon_Settings { get; }
		string Mobile_Enumeration_AlertIcon_Permit { get; }
	}
}
