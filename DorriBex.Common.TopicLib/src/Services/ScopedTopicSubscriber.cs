using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.TopicLib.Messaging;

namespace DorriBex.Common.TopicLib.Services;

/// <summary>
/// Subscribes on the shared subscriber; each delivery resolves TInterface from a new DI scope,
/// disposed when the action returns, so scoped and transient services are fresh every time.
/// </summary>
public class ScopedTopicSubscriber<TService, TInterface> : ITopicSubscriber<TService, TInterface>
{
    private readonly ITopicSubscriber _topicSubscriber;
    private readonly IServiceScopeFactory _scopeFactory;

    public ScopedTopicSubscriber(ITopicSubscriber topicSubscriber, IServiceScopeFactory scopeFactory)
    {
        _topicSubscriber = topicSubscriber;
        _scopeFactory = scopeFactory;
    }

    public TopicSubscriptionToken Subscribe<TMsg>(Action<TService, TMsg> deliveryAction) where TMsg : class, ITopicMessage
    {
        return _topicSubscriber.Subscribe<TMsg>(message =>
        {
            using var scope = _scopeFactory.CreateScope();
            deliveryAction((TService)(object)scope.ServiceProvider.GetRequiredService<TInterface>(), message);
        });
    }
}
