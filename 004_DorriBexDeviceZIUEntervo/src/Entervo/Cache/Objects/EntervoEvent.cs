/*
 * Holds one device event for the sync cache: local time, device, facility, text and code, with
 * every string starting empty, never null.
 */
using NodaTime;
using DorriBex.Common.DeviceLib.Cache.Objects;

namespace DorriBex.Device.ZIU.Entervo.Entervo.Cache.Objects;

public class EntervoEvent : SyncObjectBase
{
    public LocalDateTime LocalDateTime { get; set; }
    public string Device { get; set; } = "";
    public string Facility { get; set; } = "";
    public string Text { get; set; } = "";
    public string Code { get; set; } = "";
}
