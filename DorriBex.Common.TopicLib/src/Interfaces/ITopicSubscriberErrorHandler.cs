namespace DorriBex.Common.TopicLib.Interfaces;

/// <summary>
/// Gets every exception a subscriber throws; delivery to the other subscribers goes on.
/// </summary>
public interface ITopicSubscriberErrorHandler
{
    void Handle(ITopicMessage message, Exception exception);
}
