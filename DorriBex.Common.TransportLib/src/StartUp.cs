/*
 * Registers the serialization services as singletons in the DI container.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.TransportLib.Interfaces;
using DorriBex.Common.TransportLib.Serialization;

namespace DorriBex.Common.TransportLib;

public static class StartUp
{
    /// <summary>
    /// The binder registered is the static CustomSerializationBinder.Instance.
    /// </summary>
    public static void ConfigureServices(IServiceCollection services, IConfiguration configuration)
    {
        // The static instance itself is registered, so the binder from DI is the one
        // CustomSerialization's settings use, and types registered through either reach both.
        services.AddSingleton<ICustomSerializationBinder>(CustomSerializationBinder.Instance);
        services.AddSingleton<ICustomSerialization, CustomSerialization>();
        services.AddSingleton<ICustomAnonymousSerialization, CustomAnonymousSerialization>();
    }
}
