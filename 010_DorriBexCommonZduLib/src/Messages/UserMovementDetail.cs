/*
 * One user movement message: DorriBexId, instant, movement type, the door presence rule, and two
 * long durations, LoopTimeMS and OpenTimeMS.
 */
using NodaTime;
using DorriBex.Common.TransportLib.Messages;
using DorriBex.CommonLib.Enumerations;
using DorriBex.Common.ZduLib.Enumerations;

namespace DorriBex.Common.ZduLib.Messages;

public class UserMovementDetail : MessageBase
{
    public long DorriBexId { get; set; }

    public Instant Instant { get; set; }

    public UserMovementTypeEnum MovementType { get; set; }

    /// <summary>
    /// Typed as the door presence rule rather than ZduUserPresenceEnum.
    /// </summary>
    public ZduDoorPresenceTypeEnum Presence { get; set; }
    
    public long LoopTimeMS { get; set; }

    public long OpenTimeMS { get; set; }

}
