/*
 * Alarm choices whose numeric values equal their minute counts, so Minutes15 casts to 15. The enum
 * uses a long base type. The localiser interface supplies one display string for each member.
 */
namespace DorriBex.Mobile.Application.User.Common.Enumerations
{
    public enum AlarmTypeEnum : long
    {
        None = 0,
        Minutes5 = 5,
        Minutes10 = 10,
        Minutes15 = 15,
        Minutes30 = 30,
        Minutes60 = 60,
    }

    public interface IAlarmTypeLocaliser
    {
        string Mobile_Enumeration_AlarmType_None { get; }
        string Mobile_Enumeration_AlarmType_Minutes5 { get; }
        string Mobile_Enumeration_AlarmType_Minutes10 { get; }
        string Mobile_Enumeration_AlarmType_Minutes15 { get; }
        string Mobile_Enumeration_AlarmType_Minutes30 { get; }
        string Mobile_Enumeration_AlarmType_Minutes60 { get; }
    }
}
