/*
 * Registers a sync service as one singleton under its own interface and again under ISyncService,
 * so both resolve to the same instance.
 */
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Mobile.Application.User.Common.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Extensions;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddSyncService<TService, TImplementation>(
        this IServiceCollection services)
        where TService : class, ISyncService
        where TImplementation : class, TService
    {
        services.AddSingleton<TService, TImplementation>();
        services.AddSingleton<ISyncService>(x => x.GetRequiredService<TService>());

        return services;
    }
}
