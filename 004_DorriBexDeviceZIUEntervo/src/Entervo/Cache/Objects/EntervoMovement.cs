/*
 * Holds one movement for the sync cache with both a zone-less LocalDateTime and an absolute
 * Instant, a numeric Type beside its NativeType text, and LicencePlate as the only nullable
 * string.
 */
using NodaTime;
using DorriBex.Common.DeviceLib.Cache.Objects;

namespace DorriBex.Device.ZIU.Entervo.Entervo.Cache.Objects;

public class EntervoMovement : SyncObjectBase
{
    public LocalDateTime LocalDateTime { get; set; }
    public Instant Instant { get; set; }
    public string Device { get; set; } = "";
    public string Facility { get; set; } = "";
    public string ReferenceNumber { get; set; } = "";
    public string? LicencePlate { get; set; }
    public long Type { get; set; }
    public string NativeType { get; set; } = "";
}
