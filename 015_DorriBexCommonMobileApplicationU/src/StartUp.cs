using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using DorriBex.Common.TransportLib.Interfaces;
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.Mobile.Application.UserLib
{
    public static class StartUp
    {
        public static void ConfigureServices(IServiceCollection services, IConfiguration configuration)
        {
        }

        public static void Configure(IServiceProvider serviceProvider)
        {
        }

        /// <summary>
        /// Registers the types in this assembly that derive from each of the three mobile message
        /// bases, and from MessageBase (the permit and booking form fields and values), with the
        /// binder, so they can be resolved when messages are serialized.
        /// </summary>
        public static void Initialise(ICustomSerializationBinder customSerializationBinder)
        {
            customSerializationBinder
                .RegisterDerivedTypes<MobileMessageBase>(typeof(StartUp).Assembly);
            customSerializationBinder
                .RegisterDerivedTypes<MobileRequestMessageBase>(typeof(StartUp).Assembly);
            customSerializationBinder
                .RegisterDerivedTypes<MobileResponseMessageBase>(typeof(StartUp).Assembly);
            customSerializationBinder
                .RegisterDerivedTypes<MessageBase>(typeof(StartUp).Assembly);
        }
    }
}
