/*
 * Supplies this library's dependency-injection hooks. ConfigureServices registers
 * NativeSettingsManager as the singleton INativeSettingsManager. Configure receives the built
 * provider and performs no work.
 */
using Android.Content;
using Android.OS;
using AndroidX.Core.Content;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using NodaTime.Extensions;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.CommonLib.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Droid.Managers;

namespace DorriBex.Mobile.CommonLib.Droid
{
    public static class StartUp
    {
        public static void ConfigureServices(IServiceCollection services, IConfiguration configuration)
        {
            // As a singleton, every resolution of INativeSettingsManager from the provider shares
            // one instance.
            services.AddSingleton<INativeSettingsManager, NativeSettingsManager>();
        }

        public static void Configure(IServiceProvider serviceProvider)
        {
        }
    }
}
