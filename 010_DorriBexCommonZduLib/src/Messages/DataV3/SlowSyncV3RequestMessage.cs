/*
 * V3 slow sync request reporting the same four sync levels as V1, but as unsigned longs that match
 * the type of each detail's SyncLevel.
 */
using Newtonsoft.Json;
using DorriBex.Common.Device.TransportLib.Messages.Base;


namespace DorriBex.Common.ZduLib.Messages.DataV3;

[JsonObject("SlowSyncReq3")]

public class SlowSyncV3RequestMessage : DataPushRequestMessageBase
{
    public ulong SettingSyncLevel { get; set; }

    public ulong AccessSyncLevel { get; set; }

    public ulong AccessDenySyncLevel { get; set; }

    public ulong PresenceSettingSyncLevel { get; set; }
}
