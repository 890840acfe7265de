/*
 * V1 fast sync reply carrying PresenceSyncDetail items; Presences starts empty, whereas in V3 it
 * starts null.
 */
using Newtonsoft.Json;
using DorriBex.Common.ZduLib.Messages.Base;

namespace DorriBex.Common.ZduLib.Messages.DataV1;

[JsonObject("FastSyncRes1")]
public class FastSyncV1ResponseMessage : DataPushResponseMessageBase
{
    public List<PresenceSyncDetail> Presences { get; set; } = [];
}
