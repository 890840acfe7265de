/*
 * V1 slow sync reply with one list for each sync level in the request: settings, access, deny and
 * presence settings. Each list starts empty rather than null.
 */
using Newtonsoft.Json;
using DorriBex.Common.ZduLib.Messages.Base;

namespace DorriBex.Common.ZduLib.Messages.DataV1;

[JsonObject("SlowSyncRes1")]
public class SlowSyncV1ResponseMessage : DataPushResponseMessageBase
{
    public List<SettingSyncDetail> Settings { get; set; } = [];

    public List<AccessSyncDetail> Access { get; set; } = [];

    public List<AccessDenySyncDetail> AccessDeny { get; set; } = [];

    public List<PresenceSettingSyncDetail> PresenceSettings { get; set; } = [];
}
