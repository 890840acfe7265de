/*
 * V3 medium sync request reporting the temporary access sync level as an unsigned long.
 */
using Newtonsoft.Json;
using DorriBex.Common.Device.TransportLib.Messages.Base;

namespace DorriBex.Common.ZduLib.Messages.DataV3;

[JsonObject("MedSyncReq3")] 

public class MediumSyncV3RequestMessage : DataPushRequestMessageBase
{
    public ulong AccessTemporarySyncLevel { get; set; }

}
