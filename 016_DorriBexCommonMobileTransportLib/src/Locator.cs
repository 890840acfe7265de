/*
 * At startup, asks the custom serialization binder from the service provider to register the types
 * in this assembly derived from each of the three mobile message bases. Locator is empty and only
 * locates this assembly. ConfigureServices adds nothing, so ICustomSerializationBinder must be
 * registered elsewhere before Configure runs, or GetRequiredService throws.
 */
using System;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using DorriBex.Common.TransportLib.Interfaces;

namespace DorriBex.Common.Mobile.TransportLib;

public class Locator{
}

public static class StartUp
{
    public static void ConfigureServices(IServiceCollection services, IConfiguration configuration)
    {
        
    }

    public static void Configure(IServiceProvider serviceProvider)
    {
        var customSerializationBinder = serviceProvider.GetRequiredService<ICustomSerializationBinder>();

        // Register the derived types from the message base classes
        customSerializationBinder.RegisterDerivedTypes<
            MobileMessageBase
        >(typeof(Locator).Assembly);

        customSerializationBinder.RegisterDerivedTypes<
            MobileRequestMessageBase
        >(typeof(Locator).Assembly);

        customSerializationBinder.RegisterDerivedTypes<
            MobileResponseMessageBase
        >(typeof(Locator).Assembly);
    }

}
