using Newtonsoft.Json;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Common.TransportLib.Interfaces;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.Device.TransportLib;

/// <summary>
/// Class which is used for startup of the class library
/// </summary>
public static class StartUp
{
    /// <summary>
    /// Configures services
    /// </summary>
    /// <param name="services">Services collection</param>
    /// <param name="configuration">The configuration</param>
    public static void ConfigureServices(IServiceCollection services, IConfiguration configuration)
    {

    }

    /// <summary>
    /// Configures the library
    /// </summary>
    /// <param name="serviceProvider">The service provider</param>
    public static void Configure(IServiceProvider serviceProvider)
    {
        // The binder is resolved rather than created here, so it must already be registered with
        // the container before Configure runs, or this throws.
        ICustomSerializationBinder customSerializationBinder = serviceProvider.GetRequiredService<ICustomSerializationBinder>();
        // Registers message types found in this assembly so polymorphic JSON can be bound back to
        // the concrete message class by its type name.
        customSerializationBinder.RegisterDerivedTypes<DeviceMessageBase>(typeof(Locator).Assembly);
        customSerializationBinder.RegisterDerivedTypes<IotBusObjectBase>(typeof(StartUp).Assembly);
    }
}
