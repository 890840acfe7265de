/*
 * Base for data-push requests, adding a timestamp and a version number to the transport request.
 */
using NodaTime;
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.ZIULib.Messages.Base
{
    public class DataPushRequestMessageBase : RequestMessageBase
    {
        public Instant Instant { get; set; }
        public long ZIUVersionNumber { get; set; }
    }
}
