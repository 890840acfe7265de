using Microsoft.Extensions.DependencyInjection;
using System;
using System.Reflection;
using DorriBex.Common.TransportLib.Interfaces;
using DorriBex.Common.TransportLib.Serialization;
using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZIULib
{
    /// <summary>
    /// Setup the IOC features for this callib for the service writer
    /// </summary>
    public class StartUp
    {

        /// <summary>
        /// IOC
        /// </summary>
        public static void ConfigureServices(IServiceCollection services)
        {
        }

        /// <summary>
        /// Configure types and registrations
        /// </summary>
        public static void Configure(IServiceProvider serviceProvider)
        {
            //Setup the serialization stuff here
            ICustomSerializationBinder csb = CustomSerializationBinder.Instance;
            // Both registrations scan only this assembly, so a message or bus object type defined
            // elsewhere needs its own registration with the binder.
            csb.RegisterDerivedTypes<DeviceMessageBase>(typeof(StartUp).Assembly);
            // Runs at configure time; types added to this assembly later are picked up without
            // editing this method.
            csb.RegisterDerivedTypes<IotBusObjectBase>(typeof(StartUp).Assembly);
        }

    }
}
