/*
 * Registers four named singleton loggers that all wrap the same Serilog base logger, each under
 * its own name, and maps the Microsoft ILogger to the general one.
 */
using Microsoft.Extensions.DependencyInjection;
using Serilog.Core;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Logging;


namespace DorriBex.Mobile.Application.User.Common;

public static class LoggingFactory
{
    public static void ConfigureServices(IServiceCollection services, Logger baseLogger)
    {
        // Each logger is built once here, so every resolve of its interface returns this same
        // object.
        services.AddSingleton<IBluetoothLogger>(new Logging.Logger(baseLogger, "BluetoothLogger"));
        services.AddSingleton<IDetectionLogger>(new Logging.Logger(baseLogger, "DetectionLogger"));
        services.AddSingleton<IGeneralLogger>(new Logging.Logger(baseLogger, "GeneralLogger"));
        services.AddSingleton<ISyncLogger>(new Logging.Logger(baseLogger, "SyncLogger"));
        // Screens that inject a plain ILogger get the general one.
        services.AddSingleton<Microsoft.Extensions.Logging.ILogger>(x => x.GetRequiredService<IGeneralLogger>());
    }
}
