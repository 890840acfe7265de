/*
 * Checks two Android-side parts of the common mobile library: DiContext filling [Inject] fields
 * from the locator set up by StartUp.Configure, and the queue service holding HTTP messages while
 * Host reports no network and posting them in order once it does. Parallelization is disabled for
 * the whole assembly, so tests that set the static locator or Host's connected flag never overlap.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using Android.App;
using Android.Content;
using AndroidX.Fragment.App;
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using DorriBex.Common.DependencyInjectionLib;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using DorriBex.Common.TopicLib.Extensions;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Contexts;
using DorriBex.Mobile.CommonLib.Droid.DAL.Interfaces;
using DorriBex.Mobile.CommonLib.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Droid.Services;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DorriBex.Mobile.Droid.Tests;

public class CommonLibDroidTests
{
    /// <summary>
    /// Declares an [Inject] field on a base type, so the test shows that injection reaches fields
    /// above the screen's own class.
    /// </summary>
    class ScreenBase : AndroidX.AppCompat.App.AppCompatActivity
    {
        [Inject] public IClock Clock;
    }

    class Screen : ScreenBase
    {
        [Inject] public ITopicPublisher Publisher;
        /// <summary>
        /// IQueueService is not registered in this test's services, so this optional field must
        /// stay null instead of failing injection.
        /// </summary>
        [InjectNotRequired] public IQueueService Missing;
        /// <summary>
        /// The test reads the fields straight after construction, so injection must be complete
        /// when this constructor returns.
        /// </summary>
        public Screen() { _ = new DiContext(this); }
    }

    /// <summary>
    /// A Fragment screen, showing that DiContext also fills fragments.
    /// </summary>
    class Page : Fragment
    {
        [Inject] public IClock Clock;
        public Page() { _ = new DiContext(this); }
    }

    [Fact]
    public void DiContext_fills_the_inject_fields_of_a_screen_and_its_base_types_from_the_locator()
    {
        // Only the clock, topics and logging are added here; CommonLib's StartUp adds its own
        // services, and Configure hands the built provider to the locator that DiContext reads.
        var services = new ServiceCollection().AddTopicProvider().AddDefaultSubscriberErrorHandler().AddLogging().AddSingleton<IClock>(SystemClock.Instance);
        DorriBex.Mobile.CommonLib.StartUp.ConfigureServices(services, null);
        DorriBex.Mobile.CommonLib.StartUp.Configure(services.BuildServiceProvider());

        var screen = new Screen();
        Assert.Same(SystemClock.Instance, screen.Clock);
        Assert.NotNull(screen.Publisher);
        Assert.Null(screen.Missing);
        Assert.Same(SystemClock.Instance, new Page().Clock);
    }

    /// <summary>
    /// An in-memory queue table; each member locks All because the queue service and the test use
    /// it from different threads.
    /// </summary>
    class Rows : IQueuedMessageDBRepository
    {
        public readonly List<Row> All = new();
        /// <summary>
        /// Returns the row with the earliest QueuedDate, or null when the list is empty.
        /// </summary>
        public IQueuedMessageDO QueuedMessage_GetOldest() { lock (All) return All.OrderBy(r => r.QueuedDate).FirstOrDefault(); }
        /// <summary>
        /// Removes by reference: Row does not override Equals, so only a row object this list
        /// handed out will match.
        /// </summary>
        public void QueuedMessage_Delete(IQueuedMessageDO message) { lock (All) All.Remove((Row)message); }
        public void QueuedMessage_Save(string url, string message, Instant instant) { lock (All) All.Add(new Row { Url = url, Message = message, QueuedDate = instant }); }
        public class Row : IQueuedMessageDO { public string Url { get; set; } public string Message { get; set; } public Instant QueuedDate { get; set; } }
    }

    [Fact]
    public async Task Messages_queued_offline_are_sent_in_order_when_the_network_comes_back()
    {
        // Port 0 asks the OS for a free loopback port, which is released at once so that
        // HttpListener can bind to it.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        using var server = new HttpListener { Prefixes = { $"http://127.0.0.1:{port}/" } };
        server.Start();
        var received = new ConcurrentQueue<string>();
        // Records each request as its path, a space and its body, then closes the response with
        // the default 200 status.
        _ = Task.Run(async () =>
        {
            while (server.IsListening)
            {
                var context = await server.GetContextAsync();
                received.Enqueue(context.Request.Url!.AbsolutePath + " " + new StreamReader(context.Request.InputStream).ReadToEnd());
                context.Response.Close();
            }
        });

        // The app's services as DorriBexApp joins them: 025 registered automatically, then initialised.
        var rows = new Rows();
        IServiceCollection services = new ServiceCollection().AddTopicProvider().AddDefaultSubscriberErrorHandler().AddLogging()
            .AddSingleton<Context>(Android.App.Application.Context).AddSingleton<IClock>(SystemClock.Instance).AddSingleton<IQueuedMessageDBRepository>(rows);
        DorriBex.Common.TransportLib.StartUp.ConfigureServices(services, null);
        var injector = new DependencyInjector();
        // Registers the services found in QueueService's assembly before the provider is built.
        injector.RegisterAuto(services, typeof(QueueService).Assembly);
        services.AddSingleton(services);
        var provider = services.BuildServiceProvider();
        // Set offline before Initialise, so the queue service starts with no network.
        Host.SetConnected(false);
        await injector.Initialise(provider);

        var queue = provider.GetRequiredService<IQueueService>();
        queue.QueueMessage($"http://127.0.0.1:{port}/V1/First", new SyncRequestBase { Token = "a" });
        queue.QueueMessage($"http://127.0.0.1:{port}/V1/Second", new SyncRequestBase { Token = "b" });
        // The 300 ms gives the queue service time to act; nothing should reach the server, and
        // both messages must sit in rows.
        await Task.Delay(300);
        Assert.Empty(received);
        Assert.Equal(2, rows.All.Count);

        Host.SetConnected(true);
        // Polls for up to 5 s (100 × 50 ms) until both requests have arrived and the table is
        // empty.
        for (var i = 0; i < 100 && (received.Count < 2 || rows.All.Count > 0); i++) await Task.Delay(50);
        // The order shows the oldest row is sent first, and each body starts as a JSON object.
        Assert.Collection(received, r => Assert.StartsWith("/V1/First {", r), r => Assert.StartsWith("/V1/Second {", r));
        // Token b in the last request shows that each body travelled with its own URL.
        Assert.Contains("\"Token\":\"b\"", received.Last());
        Assert.Empty(rows.All);
    }
}
