/*
 * V1 slow sync request reporting four sync levels, for settings, access, deny and presence
 * settings, each as a signed long.
 */
using Newtonsoft.Json;
using DorriBex.Common.ZduLib.Messages.Base;


namespace DorriBex.Common.ZduLib.Messages.DataV1;

[JsonObject("SlowSyncReq1")]

public class SlowSyncV1RequestMessage : DataPushRequestMessageBase
{
    public long SettingSyncLevel { get; set; }

    public long AccessSyncLevel { get; set; }

    public long AccessDenySyncLevel { get; set; }

    public long PresenceSettingSyncLevel { get; set; }
}
