/*
 * V3 fast sync reply; Presences holds null until assigned, unlike the empty list in V1.
 */
using Newtonsoft.Json;
using DorriBex.Common.Device.TransportLib.Messages.Base;

namespace DorriBex.Common.ZduLib.Messages.DataV3;

[JsonObject("FastSyncRes3")]
public class FastSyncV3ResponseMessage : DataPushResponseMessageBase
{
    public List<PresenceSyncDetail> Presences { get; set; } = null!;
}
