using DorriBex.Common.TopicLib.Messaging;

namespace DorriBex.Common.TopicLib.Interfaces;

/// <summary>
/// One subscription as a proxy sees it.
/// </summary>
public interface ITopicSubscription
{
    TopicSubscriptionToken SubscriptionToken { get; }
}

/// <summary>
/// A subscription made with a proxy is delivered through it instead of calling its action.
/// </summary>
public interface ITopicProxy
{
    void Deliver(ITopicMessage message, ITopicSubscription subscription);
}
