/*
 * Registers the lane and door packet providers as singletons behind their interfaces; neither
 * provider has instance fields, so one shared instance serves every resolution.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.BluetoothTransportLib.Interfaces;
using DorriBex.Common.BluetoothTransportLib.Providers;

namespace DorriBex.Common.BluetoothTransportLib
{
    public class StartUp
    {
        public static void ConfigureServices(IServiceCollection services)
          {
            services.AddSingleton<ILaneBluetoothEncryption, LaneBluetoothEncryptionProvider>();
            services.AddSingleton<IDoorBluetoothEncryption, DoorBluetoothEncryptionProvider>();
        }

        public static void Configure(IServiceProvider serviceProvider)
        {
        }
    }
}
