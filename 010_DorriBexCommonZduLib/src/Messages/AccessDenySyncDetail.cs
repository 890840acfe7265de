/*
 * One deny-list entry for a DorriBexId, with a Deleted flag and an unsigned 64-bit SyncLevel.
 */
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.ZduLib.Messages;

public class AccessDenySyncDetail : MessageBase
{
    public long DorriBexId { get; set; }

    public bool Deleted { get; set; }

    public ulong SyncLevel { get; set; }

}
