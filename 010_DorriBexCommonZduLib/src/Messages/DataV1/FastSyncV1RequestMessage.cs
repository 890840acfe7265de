/*
 * V1 fast sync request sending PresenceSyncLevel as a signed long, where V3 uses ulong.
 */
using Newtonsoft.Json;
using DorriBex.Common.ZduLib.Messages.Base;

namespace DorriBex.Common.ZduLib.Messages.DataV1;

[JsonObject("FastSyncReq1")]

public class FastSyncV1RequestMessage : DataPushRequestMessageBase
{
    public long PresenceSyncLevel { get; set; }

}
