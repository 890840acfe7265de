/*
 * Stores the app's service provider in Locator and passes the resolved IBluetoothHardware and
 * IAppLogger to the Bluetooth library's locator. BluetoothService reads the hardware from that
 * locator, and GetRequiredService throws if either service is not registered.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Mobile.BluetoothLib.Abstractions;
using DorriBex.Mobile.BluetoothLib.Abstractions.Interfaces;
using BluetoothLocator = DorriBex.Mobile.BluetoothLib.Abstractions.Locator;

namespace DorriBex.Mobile.Application.User.BusinessLib;

public static class StartUp
{
    public static void Configure(IServiceProvider serviceProvider)
    {
        Locator.ServiceProvider = serviceProvider;

        BluetoothLocator.Register_BluetoothHardware(serviceProvider.GetRequiredService<IBluetoothHardware>());
        BluetoothLocator.Register_AppLogger(serviceProvider.GetRequiredService<IAppLogger>());
    }
}
