/*
 * Settable fields of one decoded advertising payload; BroadcasterData fills them from bytes and
 * can encode them back into bytes.
 */
namespace DorriBex.Mobile.DetectionLib.Interfaces
{
    public interface IBroadcasterData
    {
        string MacAddress { get; set; }
        string GateMacAddress { get; set; }
        string Service { get; set; }
        uint SiteId { get; set; }
        ushort DeviceId { get; set; }
        ushort CustomerId { get; set; }
        byte DeviceType { get; set; }
        byte Subtype { get; set; }
        byte Modifier { get; set; }

    }
}
