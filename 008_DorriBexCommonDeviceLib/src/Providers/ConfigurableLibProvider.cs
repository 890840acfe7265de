/*
 * Runs one-time library setup through the built service provider. It first registers the derived
 * device message and cron topic types with the serialisation binder, then initialises the log
 * manager. Services are resolved with GetRequiredService, so setup throws if a service is not
 * registered.
 */
using System;
using Microsoft.Extensions.DependencyInjection;

using DorriBex.CommonLib.DependencyInjection;

using DorriBex.Common.DeviceLib.Cron;
using DorriBex.Common.DeviceLib.Interfaces;

using DorriBex.Common.TransportLib.Interfaces;
using DorriBex.Common.Device.TransportLib.Messages.Base;

namespace DorriBex.Common.DeviceLib.Providers
{
    #region ConfigurableLibProvider
    internal class ConfigurableLibProvider : IConfigurableLib
    {
        readonly IServiceProvider _serviceProvider;

        #region Construction
        public ConfigurableLibProvider(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }
        #endregion

        #region Configure
        public void Configure(bool isDevelopment)
        {
            var customeSerializationBinder = _serviceProvider.GetRequiredService<ICustomSerializationBinder>();

            // Both registrations are given the assembly that contains StartUp.
            customeSerializationBinder.RegisterDerivedTypes<DeviceMessageBase>(typeof(StartUp).Assembly);
            customeSerializationBinder.RegisterDerivedTypes<CronTopicBase>(typeof(StartUp).Assembly);

            ILogManager logManager = _serviceProvider.GetRequiredService<ILogManager>();

            // Initialise runs only after both type registrations have completed without throwing.
            logManager.Initialise();

        }
        #endregion
    }
    #endregion
}
