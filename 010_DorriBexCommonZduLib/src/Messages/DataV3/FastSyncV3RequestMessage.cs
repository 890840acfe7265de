/*
 * V3 fast sync request; its base type resolves from the imported Device transport namespace, and
 * its level is unsigned.
 */
using Newtonsoft.Json;
using DorriBex.Common.Device.TransportLib.Messages.Base;

namespace DorriBex.Common.ZduLib.Messages.DataV3;

[JsonObject("FastSyncReq3")]

public class FastSyncV3RequestMessage : DataPushRequestMessageBase
{
    public ulong PresenceSyncLevel { get; set; }

}
