/*
 * V2 medium sync reply carrying AccessTemporarySyncDetail entries in a list that starts empty.
 */
using Newtonsoft.Json;
using DorriBex.Common.ZduLib.Messages.Base;


namespace DorriBex.Common.ZduLib.Messages.DataV2;

[JsonObject("MedSyncRes2")]
public class MediumSyncV2ResponseMessage : DataPushResponseMessageBase
{
    public List<AccessTemporarySyncDetail> AccessTemporary { get; set; } = [];
}
