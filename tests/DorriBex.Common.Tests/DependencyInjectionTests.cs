/*
 * Checks DependencyInjector on the types declared here: RegisterAuto registers them by their
 * attributes, ValidateLifetimes enforces ServiceLifeTimeMustBe, and Initialise calls their
 * initialisers with services from the provider, priority types first. IInitLog records each
 * initialiser's line, so the order of the calls can be asserted.
 */
using DorriBex.Common.DependencyInjectionLib;
using DorriBex.Common.DependencyInjectionLib.Extensions;
using DorriBex.CommonLib.Attributes;
using DorriBex.CommonLib.DependencyInjection;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace DorriBex.Common.Tests;

public interface IClockService { int Ticks { get; } }

public interface IInitLog { List<string> Lines { get; } }

[RegisterSingleton]
public class InitLog : IInitLog
{
    public List<string> Lines { get; } = new();
}

[RegisterSingleton]
public class ClockService : IClockService, IAutoInitialise
{
    public int Ticks { get; private set; }

    /// <summary>
    /// Never called in this file; the injector calls it during initialisation and resolves its
    /// IInitLog parameter, and the test sees Ticks set to 1.
    /// </summary>
    private void Initialise(IInitLog log)
    {
        Ticks = 1;
        log.Lines.Add("clock");
    }

    /// <summary>
    /// Runs after Initialise on the same instance, as the expected log order shows.
    /// </summary>
    [InitialiseMethod]
    private void Subscribe(IInitLog log) => log.Lines.Add("clock.subscribe");
}

public interface IScopedWorker { }

[RegisterScoped<IScopedWorker>]
[ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
public class ScopedWorker : IScopedWorker, IDisposable, IAutoInitialise
{
    /// <summary>
    /// A static Initialise that returns a Task is also picked up, since its "worker" line appears
    /// in the log.
    /// </summary>
    private static Task Initialise(IInitLog log)
    {
        log.Lines.Add("worker");
        return Task.CompletedTask;
    }

    public void Dispose() { }
}

public class DependencyInjectionTests
{
    [Fact]
    public async Task RegisterAuto_RegistersByAttribute_AndInitialisesInPriorityOrder()
    {
        var services = new ServiceCollection();
        var injector = new DependencyInjector();
        injector.RegisterAuto(services, typeof(DependencyInjectionTests).Assembly);
        services.AddSingleton<IServiceCollection>(services);
        services.ValidateLifetimes();
        // The same injector refuses a second RegisterAuto, even on a new collection.
        Assert.Throws<Exception>(() => injector.RegisterAuto(new ServiceCollection(), typeof(DependencyInjectionTests).Assembly));

        var provider = services.BuildServiceProvider();
        Assert.Same(provider.GetRequiredService<ClockService>(), provider.GetRequiredService<IClockService>());
        using var scope = provider.CreateScope();
        Assert.IsType<ScopedWorker>(scope.ServiceProvider.GetRequiredService<IScopedWorker>());

        // Marks the scoped worker as a priority type, which is why "worker" comes before "clock"
        // in the expected log.
        injector.PriorityInitialisation_Add<IScopedWorker>(scope.ServiceProvider);
        await injector.Initialise(scope.ServiceProvider);

        Assert.Equal(1, provider.GetRequiredService<IClockService>().Ticks);
        Assert.Equal(new[] { "worker", "clock", "clock.subscribe" }, provider.GetRequiredService<IInitLog>().Lines);
    }

    [Fact]
    public void ValidateLifetimes_RefusesAWrongLifetime()
    {
        var services = new ServiceCollection();
        services.AddSingleton<IScopedWorker, ScopedWorker>();
        // ScopedWorker requires a scoped lifetime, so registering it as a singleton is refused,
        // and the message names the required lifetime.
        var error = Assert.Throws<ArgumentException>(() => services.ValidateLifetimes());
        Assert.Contains("Scoped", error.Message);
    }
}
