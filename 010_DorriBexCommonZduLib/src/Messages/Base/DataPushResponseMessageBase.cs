using NodaTime;
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.ZduLib.Messages.Base;

/// <summary>
/// Abstract, so only the versioned sync responses are ever instantiated.
/// </summary>
public abstract class DataPushResponseMessageBase : ResponseMessageBase
{
    /// <summary>
    /// If true, indicates that the server still has more data in its backlog
    /// </summary>
    public bool MoreData { get; set; }

    /// <summary>
    /// Nullable, unlike the request's Instant, so a response may omit it.
    /// </summary>
    public Instant? Instant { get; set; }

    /// <summary>
    /// If true, the door is provisioned and can therefore proceed with its normal startup sequence
    /// If false, the door should re-send its provisioning request
    /// </summary>
    public bool Provisioned { get; set; }
}
