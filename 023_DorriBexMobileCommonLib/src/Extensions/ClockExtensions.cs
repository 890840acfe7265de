using NodaTime;
using NodaTime.Extensions;

namespace DorriBex.Mobile.CommonLib.Extensions;

public static class ClockExtensions
{
    /// <summary>
    /// The clock's current time in the device's own time zone.
    /// </summary>
    public static LocalDateTime LocalDateTime(this IClock clock) => clock.InBclSystemDefaultZone().GetCurrentLocalDateTime();
}
