/*
 * A storage contract for queued outgoing messages: save a URL, the message text and an instant,
 * fetch the oldest message (or null), and delete it.
 */
using NodaTime;

namespace DorriBex.Mobile.CommonLib.Droid.DAL.Interfaces;

public interface IQueuedMessageDBRepository
{
    IQueuedMessageDO? QueuedMessage_GetOldest();
    void QueuedMessage_Delete(IQueuedMessageDO message);
    void QueuedMessage_Save(string url, string message, Instant instant);
}

public interface IQueuedMessageDO
{
    string Url { get; set; }
    string Message { get; set; }
    Instant QueuedDate { get; set; }
}
