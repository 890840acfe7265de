/*
 * A contract for queueing a request message to be sent to a URL.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Mobile.CommonLib.Droid.Interfaces;

public interface IQueueService
{
    void QueueMessage(string url, MobileRequestMessageBase message);
}
