/*
 * Hooks this library into startup: ConfigureServices adds nothing, and Configure has the shared
 * CustomSerializationBinder register the types in this assembly that derive from MessageBase and
 * IotBusObjectBase.
 */
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.IotLib.IotObjects;
using DorriBex.Common.TransportLib.Messages;
using DorriBex.Common.TransportLib.Serialization;

namespace DorriBex.Common.ZduLib;

public class StartUp
{
    public static void ConfigureServices(IServiceCollection services)
    {
    }

    public static void Configure(IServiceProvider serviceProvider)
    {
        var csb = CustomSerializationBinder.Instance;
        csb.RegisterDerivedTypes<MessageBase>(typeof(StartUp).Assembly);
        csb.RegisterDerivedTypes<IotBusObjectBase>(typeof(StartUp).Assembly);
    }
}
