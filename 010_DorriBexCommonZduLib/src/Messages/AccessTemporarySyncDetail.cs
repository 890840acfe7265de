/*
 * One temporary access entry for a DorriBexId, identified by a Guid and bounded by InstantFrom and
 * InstantTo, with a Deleted flag and SyncLevel.
 */
using NodaTime;
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.ZduLib.Messages;

public class AccessTemporarySyncDetail : MessageBase
{
    public long DorriBexId { get; set; }

    public Guid Guid { get; set; }

    public Instant InstantFrom { get; set; }

    public Instant InstantTo { get; set; }

    public bool Deleted { get; set; }

    public ulong SyncLevel { get; set; }

}
