/*
 * V3 slow sync reply with the same four lists as V1, but each is nullable and null until set, so
 * readers must check before iterating.
 */
using Newtonsoft.Json;
using DorriBex.Common.Device.TransportLib.Messages.Base;

namespace DorriBex.Common.ZduLib.Messages.DataV3;

[JsonObject("SlowSyncRes3")]
public class SlowSyncV3ResponseMessage : DataPushResponseMessageBase
{
    public List<SettingSyncDetail>? Settings { get; set; }

    public List<AccessSyncDetail>? Access { get; set; }

    public List<AccessDenySyncDetail>? AccessDeny { get; set; }

    public List<PresenceSettingSyncDetail>? PresenceSettings { get; set; }
}
