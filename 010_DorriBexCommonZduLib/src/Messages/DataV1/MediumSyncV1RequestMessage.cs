/*
 * V1 medium sync request that adds nothing to its request base.
 */
using Newtonsoft.Json;
using DorriBex.Common.ZduLib.Messages.Base;

namespace DorriBex.Common.ZduLib.Messages.DataV1;

[JsonObject("MedSyncReq1")] 

public class MediumSyncV1RequestMessage : DataPushRequestMessageBase
{
}
