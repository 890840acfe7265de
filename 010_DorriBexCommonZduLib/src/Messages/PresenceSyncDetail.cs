/*
 * One presence state for a DorriBexId as a ZduUserPresenceEnum, with an Instant, a Deleted flag
 * and an unsigned SyncLevel.
 */
using NodaTime;
using DorriBex.Common.TransportLib.Messages;
using DorriBex.Common.ZduLib.Enumerations;

namespace DorriBex.Common.ZduLib.Messages;

public class PresenceSyncDetail : MessageBase
{
    public long DorriBexId { get; set; }

    public ZduUserPresenceEnum Presence { get; set; }

    public Instant Instant { get; set; }

    public bool Deleted { get; set; }

    public ulong SyncLevel { get; set; }

}
