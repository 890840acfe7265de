
/*
 * Declares display strings for seven detection states: Unknown, then Off, Manual and Auto, each in
 * a User and a System form.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
	public interface IDetectionStateLocaliser
	{
		string Mobile_Enumeration_DetectionState_Unknown { get; }
		/// <summary>
		/// The User and System forms of a state are separate properties, so each needs its own
		/// text.
		/// </summary>
		string Mobile_Enumeration_DetectionState_UserOff { get; }
		string Mobile_Enumeration_DetectionState_UserManual { get; }
		string Mobile_Enumeration_DetectionState_UserAuto { get; }
		string Mobile_Enumeration_DetectionState_SystemOff { get; }
		string Mobile_Enumeration_DetectionState_SystemManual { get; }
		string Mobile_Enumeration_DetectionState_SystemAuto { get; }
	}
}
