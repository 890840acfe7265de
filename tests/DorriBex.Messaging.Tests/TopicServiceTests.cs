/*
 * Exercises the topic service's publish and subscribe. A message reaches subscribers of its
 * runtime type and of that type's bases. A throwing subscriber goes to the error handler while the
 * others still receive the message. A proxy subscription is delivered through the proxy while its
 * filter accepts. A scoped subscriber gets a fresh service, disposed afterwards, for each
 * delivery. The recording handler and proxy only collect what they are given, for the assertions.
 */
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.TopicLib.Extensions;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.TopicLib.Services;
using Xunit;

namespace DorriBex.Messaging.Tests;

public class TopicServiceTests
{
    public abstract class BaseTopic : ITopicMessage { }
    public class PingTopic : BaseTopic { }
    public class OtherTopic : BaseTopic { }

    class RecordingHandler : ITopicSubscriberErrorHandler
    {
        public readonly List<(ITopicMessage, Exception)> Errors = new();
        public void Handle(ITopicMessage message, Exception exception) => Errors.Add((message, exception));
    }

    class RecordingProxy : ITopicProxy
    {
        public readonly List<ITopicSubscription> Delivered = new();
        public void Deliver(ITopicMessage message, ITopicSubscription subscription) => Delivered.Add(subscription);
    }

    public interface ICounter { }
    public class Counter : ICounter, IDisposable
    {
        public bool Disposed;
        public void Dispose() => Disposed = true;
    }

    [Fact]
    public void Publish_GoesByRuntimeType_AndStopsAfterUnsubscribe()
    {
        var topics = new TopicService(new RecordingHandler());
        int pings = 0, others = 0, bases = 0;
        var token = topics.Subscribe<PingTopic>(_ => pings++);
        topics.Subscribe<OtherTopic>(_ => others++);
        topics.Subscribe<BaseTopic>(_ => bases++);

        // Declared as BaseTopic but published as a PingTopic, so Ping and Base subscribers fire
        // and the Other subscriber does not.
        BaseTopic topic = new PingTopic();
        topics.Publish(topic);
        topics.Unsubscribe(token);
        topics.Publish(topic);

        // pings counts only the first publish, because its token was unsubscribed in between,
        // while bases sees both: (1, 0, 2).
        Assert.Equal((1, 0, 2), (pings, others, bases));
    }

    [Fact]
    public void ThrowingSubscriber_GoesToErrorHandler_OthersStillDelivered()
    {
        var handler = new RecordingHandler();
        var topics = new TopicService(handler);
        var delivered = 0;
        topics.Subscribe<PingTopic>(_ => throw new InvalidOperationException("boom"));
        topics.Subscribe<PingTopic>(_ => delivered++);

        var ping = new PingTopic();
        // The exception reaches the handler together with the published message, and the other
        // subscriber of the same type still runs.
        topics.Publish(ping);

        Assert.Equal(1, delivered);
        var (message, exception) = Assert.Single(handler.Errors);
        Assert.Same(ping, message);
        Assert.IsType<InvalidOperationException>(exception);
    }

    [Fact]
    public void ProxySubscription_IsDeliveredThroughProxy_WhenFilterAccepts()
    {
        var topics = new TopicService(new RecordingHandler());
        var proxy = new RecordingProxy();
        var called = false;
        var accept = true;
        // The arguments after the action are a filter, true and the proxy. With a proxy, the
        // action itself is never called and the subscription is handed to the proxy instead.
        var token = topics.Subscribe<PingTopic>(_ => called = true, _ => accept, true, proxy);

        topics.Publish(new PingTopic());
        accept = false;
        // With the filter refusing, the second publish reaches nothing, so the proxy holds exactly
        // one subscription.
        topics.Publish(new PingTopic());

        Assert.False(called);
        Assert.Same(token, Assert.Single(proxy.Delivered).SubscriptionToken);
    }

    [Fact]
    public void ScopedSubscriber_ResolvesServiceInNewScopePerDelivery()
    {
        var services = new ServiceCollection();
        services.AddSingleton<ITopicSubscriberErrorHandler>(new RecordingHandler());
        services.AddTopicProvider();
        services.AddScoped<ICounter, Counter>();
        using var provider = services.BuildServiceProvider();
        var seen = new List<Counter>();

        // The subscriber resolved for Counter and ICounter resolves ICounter in a new scope on
        // each delivery and passes it to the action as Counter.
        provider.GetRequiredService<ITopicSubscriber<Counter, ICounter>>().Subscribe<PingTopic>((c, _) => seen.Add(c));
        var publisher = provider.GetRequiredService<ITopicPublisher>();
        publisher.Publish(new PingTopic());
        publisher.Publish(new PingTopic());

        Assert.Equal(2, seen.Count);
        Assert.NotSame(seen[0], seen[1]);
        // Both instances are disposed, so each delivery's scope ends once its call returns.
        Assert.All(seen, c => Assert.True(c.Disposed));
    }
}
