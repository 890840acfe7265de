using DorriBex.Common.TopicLib.Messaging;

namespace DorriBex.Common.TopicLib.Interfaces;

/// <summary>
/// Keep exactly one Subscribe overload with one parameter: callers find it by reflection.
/// </summary>
public interface ITopicSubscriber
{
    TopicSubscriptionToken Subscribe<T>(Action<T> deliveryAction) where T : class, ITopicMessage;

    void Unsubscribe(TopicSubscriptionToken subscriptionToken);
}

/// <summary>
/// Each delivery resolves TInterface in a new DI scope and hands it to the action as TService.
/// </summary>
public interface ITopicSubscriber<TService, TInterface>
{
    TopicSubscriptionToken Subscribe<TMsg>(Action<TService, TMsg> deliveryAction) where TMsg : class, ITopicMessage;
}
