/*
 * Exercises the mobile common library without Android: topic delivery to attributed methods, field
 * injection through a DiContextBase subclass, including a contextual service that one context
 * registers and the next injects, and the watchdog timer. The static constructor builds one
 * provider and calls StartUp.Configure once, and every test resolves services from that provider.
 */
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.TopicLib.Extensions;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.CommonLib;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Contexts;
using DorriBex.Mobile.CommonLib.Interfaces;
using DorriBex.Mobile.CommonLib.Timers;
using DorriBex.Mobile.CommonLib.Topics;
using Xunit;

namespace DorriBex.Mobile.Tests;

public class MobileCommonTests
{
    static readonly IServiceProvider Provider;

    static MobileCommonTests()
    {
        var services = new ServiceCollection();
        services.AddLogging();
        services.AddDefaultSubscriberErrorHandler();
        services.AddTopicProvider();
        StartUp.ConfigureServices(services, null);
        Provider = services.BuildServiceProvider();
        StartUp.Configure(Provider);
    }

    class Screen
    {
        public int Started;
        /// <summary>
        /// Counts deliveries, so the test can show that the publish after UnSubscribe reached
        /// nothing.
        /// </summary>
        [TopicSubscription] void OnStarted(AppInitialisedTopic topic) => Started++;
    }

    class BadScreen
    {
        /// <summary>
        /// A string is not a topic type, so the test expects Subscribe to throw for this method.
        /// </summary>
        [TopicSubscription] void OnText(string text) { }
    }

    class Model : IContextualService { }

    class NextScreen
    {
        [Inject] public readonly ITopicPublisher Publisher;
        [Inject] public readonly Model Model;
    }

    class OptionalScreen
    {
        [InjectNotRequired] public readonly Model Model;
    }

    // Stands in for 025's Android DiContext: injects the screen's own type.
    class ScreenContext : DiContextBase
    {
        /// <summary>
        /// Injects into the screen's runtime type, so fields declared on the derived class are
        /// filled.
        /// </summary>
        public ScreenContext(object screen) => InjectType(screen.GetType(), screen);
    }

    [Fact]
    public void SubscriptionContext_DeliversToMarkedMethod_UntilUnsubscribed()
    {
        var screen = new Screen();
        var publisher = Provider.GetRequiredService<ITopicPublisher>();
        using var context = new SubscriptionContext(screen);

        context.Subscribe();
        publisher.Publish(new AppInitialisedTopic());
        context.UnSubscribe();
        publisher.Publish(new AppInitialisedTopic());

        Assert.Equal(1, screen.Started);
        // Assert.Throws matches the exact type, so the error must be a plain Exception.
        Assert.Throws<Exception>(() => new SubscriptionContext(new BadScreen()).Subscribe());
    }

    [Fact]
    public void DiContext_RegisteredContextualService_IsInjectedIntoNextScreen_UntilUnregistered()
    {
        var model = new Model();
        // A context on a bare object, used only to own the registration; the object has no fields
        // to inject.
        using var first = new ScreenContext(new object());
        first.RegisterContextualService(model);

        var next = new NextScreen();
        // Injection happens in the constructor, so the context is disposed at once and the fields
        // keep their values.
        using (new ScreenContext(next)) { }
        Assert.Same(model, next.Model);
        Assert.Same(Provider.GetRequiredService<ITopicPublisher>(), next.Publisher);
        // The registering context resolves the model itself as well.
        Assert.Same(model, first.GetRequiredService<Model>());

        // After unregistering, an optional field stays null and a required one makes the context's
        // constructor throw InvalidOperationException.
        first.ServiceUnRegister<Model>();
        var optional = new OptionalScreen();
        using (new ScreenContext(optional)) { }
        Assert.Null(optional.Model);
        Assert.Throws<InvalidOperationException>(() => new ScreenContext(new NextScreen()));
    }

    [Fact]
    public void WatchDogTimer_RunsOnceOnlyAfterItStopsBeingFed()
    {
        int runs = 0;
        // The timeout is 500 ms; runs is incremented with Interlocked because the callback fires
        // off the test thread.
        var watchDog = new WatchDogTimer(500, () => Interlocked.Increment(ref runs));
        Thread.Sleep(700);
        Assert.Equal(0, runs); // not fed yet

        for (int i = 0; i < 16; i++) // 800 ms of feeding, longer than the wait
        {
            watchDog.Feed();
            Thread.Sleep(50);
        }
        Assert.Equal(0, runs);

        // 1.5 s after the last feed is three timeouts, yet the assertion allows one run: the timer
        // fires once after feeding stops, not repeatedly.
        Thread.Sleep(1500);
        Assert.Equal(1, runs);
    }
}
