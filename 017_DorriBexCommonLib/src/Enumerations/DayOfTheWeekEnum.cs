/*
 * Monday-first numbering from 1 to 7, unlike System.DayOfWeek, where Sunday is 0; here zero has no
 * name.
 */
namespace DorriBex.CommonLib.Enumerations
{
    public enum DayOfTheWeekEnum : long
    {
        Mon = 1,
        Tue = 2,
        Wed = 3,
        Thu = 4,
        Fri = 5,
        Sat = 6,
        Sun = 7
    }
}
