/*
 * Base for the V1 and V2 sync requests, adding an Instant and a ZduVersionNumber.
 */
using NodaTime;
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.ZduLib.Messages.Base;

public class DataPushRequestMessageBase : RequestMessageBase
{
    public Instant Instant { get; set; }

    public long ZduVersionNumber { get; set; }

}
