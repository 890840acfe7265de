/*
 * Registers the encryption library's four providers as singletons, so every resolution of one of
 * these interfaces shares a single instance. Configure is an empty step that needs no services.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.EncryptionLib.Interfaces;
using DorriBex.Common.EncryptionLib.Providers;

namespace DorriBex.Common.EncryptionLib
{
    public class StartUp
    {
        public static void ConfigureServices(IServiceCollection services)
        {
            services.AddSingleton<IRsaKeyProvider, RsaKeyProvider>();
            services.AddSingleton<IShaRsaSigningProvider, ShaRsaSigningProvider>();
            services.AddSingleton<IUnsecureHashProvider, UnsecureHashProvider>();
            services.AddSingleton<IObfusticationProvider, ObfusticationProvider>();
        }

        public static void Configure(IServiceProvider serviceProvider)
        {
        }
    }
}
