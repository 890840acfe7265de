/*
 * Duration units stored as long codes, with a localiser that supplies one display string per unit.
 */
namespace DorriBex.Mobile.Application.User.Common.Enumerations
{
    public enum DurationTypeEnum : long
    {
        /// <summary>
        /// These values are ordinal codes (Hours 0, Minutes 1, Days 2), not amounts of time.
        /// </summary>
        Hours = 0,
        Minutes,
        Days
    }

    public interface IDurationTypeLocaliser
    {
        string Mobile_Enumeration_DurationType_Hours { get; }
        string Mobile_Enumeration_DurationType_Minutes { get; }
        string Mobile_Enumeration_DurationType_Days { get; }
    }
}
