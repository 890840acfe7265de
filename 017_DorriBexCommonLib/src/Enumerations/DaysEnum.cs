/*
 * One bit per day in a byte: WeekDays is 0x1F (31), WeekEnds is 0x60 (96) and EveryDay is 0x7F
 * (127). The bit for DayOfTheWeekEnum value n is 1 << (n - 1).
 */
using System;

namespace DorriBex.CommonLib.Enumerations
{
    [Flags]
    public enum DaysEnum : byte
    {
        Mon = 0x01,
        Tue = 0x02,
        Wed = 0x04,
        Thu = 0x08,
        Fri = 0x10,
        Sat = 0x20,
        Sun = 0x40,
        
        WeekDays    = Mon | Tue | Wed | Thu | Fri,
        WeekEnds    = Sat | Sun,
        EveryDay    = WeekDays | WeekEnds
    }
}
