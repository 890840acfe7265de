/*
 * Abstract base for data-push replies, adding paging, timestamp and provisioning flags to the
 * transport response.
 */
using NodaTime;
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.ZIULib.Messages.Base
{
    public abstract class DataPushResponseMessageBase : ResponseMessageBase
    {
        public bool MoreData { get; set; }
        /// <summary>
        /// Nullable, so a reply can omit the timestamp.
        /// </summary>
        public Instant? Instant { get; set; }

        public bool Provisioned { get; set; }
    }
}
