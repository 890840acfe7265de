using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.TopicLib.Messaging;

namespace DorriBex.Common.TopicLib.Services;

/// <summary>
/// In-process publish/subscribe bus. A message reaches every subscription to its runtime type or
/// a type it derives from; a subscriber's exception goes to the error handler.
/// </summary>
public class TopicService : ITopicPublisher, ITopicSubscriber
{
    private class Subscription(TopicSubscriptionToken token, Type messageType, Func<ITopicMessage, bool> filter,
        Action<ITopicMessage> deliver, ITopicProxy proxy) : ITopicSubscription
    {
        public TopicSubscriptionToken SubscriptionToken { get; } = token;
        public Type MessageType { get; } = messageType;
        public Func<ITopicMessage, bool> Filter { get; } = filter;
        public Action<ITopicMessage> Deliver { get; } = deliver;
        public ITopicProxy Proxy { get; } = proxy;
    }

    private readonly ITopicSubscriberErrorHandler _errorHandler;
    private readonly List<Subscription> _subscriptions = new();

    public TopicService(ITopicSubscriberErrorHandler errorHandler)
    {
        _errorHandler = errorHandler;
    }

    public TopicSubscriptionToken Subscribe<T>(Action<T> deliveryAction) where T : class, ITopicMessage
    {
        return Subscribe(deliveryAction, _ => true, true, null);
    }

    /// <summary>
    /// Only messages the filter accepts are delivered; with a proxy, the proxy does the delivery.
    /// Subscriptions are always held by strong reference.
    /// </summary>
    public TopicSubscriptionToken Subscribe<T>(Action<T> deliveryAction, Func<T, bool> messageFilter, bool useStrongReferences, ITopicProxy proxy) where T : class, ITopicMessage
    {
        var subscription = new Subscription(new TopicSubscriptionToken(), typeof(T), m => messageFilter((T)m), m => deliveryAction((T)m), proxy);
        lock (_subscriptions)
            _subscriptions.Add(subscription);
        return subscription.SubscriptionToken;
    }

    public void Unsubscribe(TopicSubscriptionToken subscriptionToken)
    {
        lock (_subscriptions)
            _subscriptions.RemoveAll(x => ReferenceEquals(x.SubscriptionToken, subscriptionToken));
    }

    public void Publish<T>(T message) where T : class, ITopicMessage
    {
        List<Subscription> subscriptions;
        // Copied under the lock, so subscribers may subscribe or unsubscribe while being delivered to.
        lock (_subscriptions)
            subscriptions = _subscriptions.Where(x => x.MessageType.IsInstanceOfType(message)).ToList();

        foreach (var subscription in subscriptions)
        {
            try
            {
                if (!subscription.Filter(message))
                    continue;
                if (subscription.Proxy != null)
                    subscription.Proxy.Deliver(message, subscription);
                else
                    subscription.Deliver(message);
            }
            catch (Exception exception)
            {
                _errorHandler.Handle(message, exception);
            }
        }
    }
}
