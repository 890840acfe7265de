namespace DorriBex.Common.TopicLib.Interfaces;

public interface ITopicPublisher
{
    /// <summary>
    /// Delivers the message, on the calling thread, to every subscription whose type it is.
    /// </summary>
    void Publish<T>(T message) where T : class, ITopicMessage;
}
