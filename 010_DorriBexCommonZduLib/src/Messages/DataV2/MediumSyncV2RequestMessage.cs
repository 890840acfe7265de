/*
 * V2 medium sync request reporting the temporary access sync level as a signed long.
 */
using Newtonsoft.Json;
using DorriBex.Common.ZduLib.Messages.Base;

namespace DorriBex.Common.ZduLib.Messages.DataV2;

[JsonObject("MedSyncReq2")] 

public class MediumSyncV2RequestMessage : DataPushRequestMessageBase
{
    public long AccessTemporarySyncLevel { get; set; }

}
