/*
 * Alert colours as long values with Unknown at 0, plus an interface whose properties supply
 * localised text for Unknown, Blue, Green and Red.
 */
using DorriBex.CommonLib.Interfaces;

namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
    public enum AlertColorEnum : long
    {
        Unknown = 0,
        Blue = 1,
        Green = 2, 
        Red = 3,
        YELLOW = 4
    }

    public interface IAlertColorLocaliser
    {
		string Mobile_Enumeration_AlertColor_Unknown { get; }
		string Mobile_Enumeration_AlertColor_Blue { get; }
		string Mobile_Enumeration_AlertColor_Green { get; }
		string Mobile_Enumeration_AlertColor_Red { get; }

    }
}
