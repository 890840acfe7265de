/*
 * V3 medium sync reply; AccessTemporary is nullable and starts null, unlike the empty list in V2.
 */
using Newtonsoft.Json;
using DorriBex.Common.Device.TransportLib.Messages.Base;


namespace DorriBex.Common.ZduLib.Messages.DataV3;

[JsonObject("MedSyncRes3")]
public class MediumSyncV3ResponseMessage : DataPushResponseMessageBase
{
    public List<AccessTemporarySyncDetail>? AccessTemporary { get; set; }
}
