using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using DorriBex.Mobile.CommonLib.Interfaces;
using DorriBex.Mobile.CommonLib.Providers;

namespace DorriBex.Mobile.CommonLib;

public static class StartUp
{
    /// <summary>
    /// One contextual registry for the app; TryAdd, as the app calls this more than once.
    /// </summary>
    public static void ConfigureServices(IServiceCollection services, IConfiguration configuration)
    {
        services.TryAddSingleton<IContextualServiceProvider, ContextualServiceProvider>();
    }

    /// <summary>
    /// Keeps the provider for the contexts (SubscriptionContext, DiContextBase) that are built outside DI.
    /// </summary>
    public static void Configure(IServiceProvider serviceProvider)
    {
        Locator.ServiceProvider = serviceProvider;
    }
}
