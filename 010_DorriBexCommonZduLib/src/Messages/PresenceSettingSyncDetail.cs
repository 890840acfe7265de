/*
 * One per-user presence setting for a DorriBexId, as a ZduUserPresenceTypeEnum, with a Deleted
 * flag and an unsigned SyncLevel.
 */
using DorriBex.Common.TransportLib.Messages;
using DorriBex.Common.ZduLib.Enumerations;

namespace DorriBex.Common.ZduLib.Messages;

public class PresenceSettingSyncDetail : MessageBase
{
    public long DorriBexId { get; set; }

    public ZduUserPresenceTypeEnum PresenceSetting { get; set; }

    public bool Deleted { get; set; }

    public ulong SyncLevel { get; set; }

}
