/*
 * Registers one implementation type under several service interfaces in the dependency-injection
 * container, and checks registered lifetimes. The singleton helpers register the concrete type
 * once and map each interface to a factory that resolves it, so all interfaces share one instance.
 * The transient and scoped helpers instead add an independent type mapping per interface.
 * AddScopedAuto and AddEvents add extra registrations for base contracts the implementation also
 * implements. ValidateLifeTimes reads ServiceLifeTimeAttribute from each implementation type
 * registered so far and throws once with every mismatch, so it only covers registrations made
 * before it is called.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services;
using DorriBex.Common.DeviceLib.Services.Base;

namespace DorriBex.Common.DeviceLib.Extensions
{
    public static class IServiceCollectionExtension
    {


        /// <summary>
        /// Singleton variant for two interfaces; the three- to six-interface overloads below follow
        /// the same pattern with more factory lines. Resolving T, I1 or I2 from the root provider
        /// returns the same object, because the interface registrations are factories rather than
        /// type mappings.
        /// </summary>
        public static void AddSingletonMultiInterface<T,I1,I2>(this IServiceCollection serviceCollection)
            where T : class,I1,I2
            where I1 : class
            where I2 : class
        {
            // Registering T under itself is what lets the factories below call
            // GetRequiredService<T>; without it, and with no other registration of T, resolving I1
            // or I2 would throw.
            serviceCollection.AddSingleton<T,T>();
            // A factory delegating to T, not AddSingleton<I1,T>, so I1 gets the instance already
            // cached for T instead of a second singleton of the same class.
            serviceCollection.AddSingleton<I1>(x=> x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I2>(x => x.GetRequiredService<T>());
        }


        public static void AddSingletonMultiInterface<T,I1,I2,I3>(this IServiceCollection serviceCollection)
            where T : class, I1,I2,I3
            where I1 : class
            where I2 : class
            where I3 : class
        {
            serviceCollection.AddSingleton<T,T>();
            serviceCollection.AddSingleton<I1>(x => x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I2>(x => x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I3>(x => x.GetRequiredService<T>());
        }

        public static void AddSingletonMultiInterface<T, I1, I2, I3,I4>(this IServiceCollection serviceCollection)
            where T : class, I1, I2, I3,I4
            where I1 : class
            where I2 : class
            where I3 : class
            where I4 : class
        {
            serviceCollection.AddSingleton<T,T>();
            serviceCollection.AddSingleton<I1>(x => x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I2>(x => x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I3>(x => x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I4>(x => x.GetRequiredService<T>());
        }

        public static void AddSingletonMultiInterface<T, I1, I2, I3, I4,I5>(this IServiceCollection serviceCollection)
            where T : class, I1, I2, I3, I4,I5
            where I1 : class
            where I2 : class
            where I3 : class
            where I4 : class
            where I5 : class
        {
            serviceCollection.AddSingleton<T,T>();
            serviceCollection.AddSingleton<I1>(x => x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I2>(x => x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I3>(x => x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I4>(x => x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I5>(x => x.GetRequiredService<T>());
        }

        public static void AddSingletonMultiInterface<T, I1, I2, I3, I4, I5,I6>(this IServiceCollection serviceCollection)
            where T : class, I1, I2, I3, I4, I5,I6
            where I1 : class
            where I2 : class
            where I3 : class
            where I4 : class
            where I5 : class
            where I6 : class
        {
            serviceCollection.AddSingleton<T,T>();
            serviceCollection.AddSingleton<I1>(x => x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I2>(x => x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I3>(x => x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I4>(x => x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I5>(x => x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I6>(x => x.GetRequiredService<T>());
        }


        /// <summary>
        /// Overloads taking obj register an already built object, so the container never constructs
        /// T; the interface factories hand out that same object. Because it is an instance
        /// registration, ValidateLifeTimes finds no ImplementationType for it and does not check
        /// its attributes.
        /// </summary>
        public static void AddSingletonMultiInterface<T, I1, I2>(this IServiceCollection serviceCollection, T obj)
            where T : class, I1, I2
            where I1 : class
            where I2 : class
        {
            // The service type is inferred from the static type T, so obj is reachable as T even
            // when its runtime type is a subclass of T.
            serviceCollection.AddSingleton(obj);
            serviceCollection.AddSingleton<I1>(x => (I1)x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I2>(x => (I2)x.GetRequiredService<T>());
        }


        public static void AddSingletonMultiInterface<T, I1, I2, I3>(this IServiceCollection serviceCollection, T obj)
            where T : class, I1, I2, I3
            where I1 : class
            where I2 : class
            where I3 : class
        {
            serviceCollection.AddSingleton(obj);
            serviceCollection.AddSingleton<I1>(x => (I1)x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I2>(x => (I2)x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I3>(x => (I3)x.GetRequiredService<T>());
        }

        public static void AddSingletonMultiInterface<T, I1, I2, I3, I4>(this IServiceCollection serviceCollection, T obj)
            where T : class, I1, I2, I3, I4
            where I1 : class
            where I2 : class
            where I3 : class
            where I4 : class
        {
            serviceCollection.AddSingleton(obj);
            serviceCollection.AddSingleton<I1>(x => (I1)x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I2>(x => (I2)x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I3>(x => (I3)x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I4>(x => (I4)x.GetRequiredService<T>());
        }


        public static void AddSingletonMultiInterface<T, I1, I2, I3, I4, I5>(this IServiceCollection serviceCollection, T obj)
            where T : class, I1, I2, I3, I4, I5
            where I1 : class
            where I2 : class
            where I3 : class
            where I4 : class
            where I5 : class
        {
            serviceCollection.AddSingleton(obj);
            serviceCollection.AddSingleton<I1>(x => (I1)x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I2>(x => (I2)x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I3>(x => (I3)x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I4>(x => (I4)x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I5>(x => (I5)x.GetRequiredService<T>());
        }

        public static void AddSingletonMultiInterface<T, I1, I2,I3,I4,I5,I6>(this IServiceCollection serviceCollection,T obj)
            where T: class, I1,I2,I3,I4,I5,I6
            where I1: class
            where I2: class
            where I3: class
            where I4: class
            where I5:class
            where I6: class
        {
            serviceCollection.AddSingleton(obj);
            serviceCollection.AddSingleton<I1>(x=> (I1) x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I2>(x => (I2)x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I3>(x => (I3)x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I4>(x => (I4)x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I5>(x => (I5)x.GetRequiredService<T>());
            serviceCollection.AddSingleton<I6>(x => (I6)x.GetRequiredService<T>());
        }

        /// <summary>
        /// Transient variants add one type mapping per interface; every resolution of any interface
        /// constructs a new T, and nothing ties the interfaces to a shared object as the singleton
        /// helpers do.
        /// </summary>
        public static void AddTransientMultiInterface<T, I1, I2>(this IServiceCollection serviceCollection)
            where T : class, I1, I2
            where I1 : class
            where I2 : class
        {   
            serviceCollection.AddTransient<I1, T>();
            serviceCollection.AddTransient<I2, T>();
        }

        public static void AddTransientMultiInterface<T, I1, I2, I3>(this IServiceCollection serviceCollection)
            where T : class, I1, I2, I3
            where I1 : class
            where I2 : class
            where I3 : class

        {
            serviceCollection.AddTransient<I1, T>();
            serviceCollection.AddTransient<I2, T>();
            serviceCollection.AddTransient<I3, T>();     
        }

        public static void AddTransientMultiInterface<T, I1, I2, I3,I4>(this IServiceCollection serviceCollection)
            where T : class, I1, I2, I3,I4
            where I1 : class
            where I2 : class
            where I3 : class
            where I4 : class
        {
            serviceCollection.AddTransient<I1, T>();
            serviceCollection.AddTransient<I2, T>();
            serviceCollection.AddTransient<I3, T>();
            serviceCollection.AddTransient<I4, T>();
        }

        public static void AddTransientMultiInterface<T, I1, I2, I3, I4,I5>(this IServiceCollection serviceCollection)
            where T : class, I1, I2, I3, I4,I5
            where I1 : class
            where I2 : class
            where I3 : class
            where I4 : class
            where I5 : class
        {
            serviceCollection.AddTransient<I1, T>();
            serviceCollection.AddTransient<I2, T>();
            serviceCollection.AddTransient<I3, T>();
            serviceCollection.AddTransient<I4, T>();
            serviceCollection.AddTransient<I5, T>();
        }

        public static void AddTransientMultiInterface<T, I1, I2, I3, I4, I5,I6>(this IServiceCollection serviceCollection)
            where T : class, I1, I2, I3, I4, I5,I6
            where I1 : class
            where I2 : class
            where I3 : class
            where I4 : class
            where I5 : class
            where I6 : class
        {
            serviceCollection.AddTransient<I1, T>();
            serviceCollection.AddTransient<I2, T>();
            serviceCollection.AddTransient<I3, T>();
            serviceCollection.AddTransient<I4, T>();
            serviceCollection.AddTransient<I5, T>();
            serviceCollection.AddTransient<I6, T>();
        }


        public static void AddScopedAuto<I,T>(this IServiceCollection serviceCollection)
            where I:class
            where T: class,I

        {
            serviceCollection.AddScoped<I,T>();

            if(typeof(ISyncService).IsAssignableFrom(typeof(T)))
                serviceCollection.AddScoped(typeof(ISyncService),typeof(T));
            if(typeof(IInitialisableService).IsAssignableFrom(typeof(T)))
                serviceCollection.AddScoped(typeof(IInitialisableService),typeof(T));
        }

        /// <summary>
        /// Scoped variants map each interface separately, so within one scope resolving I1 and then
        /// I2 yields two different T objects, each cached for that scope; state kept in T is not
        /// shared between the interfaces.
        /// </summary>
        public static void AddScopedMultiInterface<T, I1, I2>(this IServiceCollection serviceCollection)
            where T : class, I1, I2
            where I1 : class
            where I2 : class
        {
            serviceCollection.AddScoped<I1, T>();
            serviceCollection.AddScoped<I2, T>();
        }

        public static void AddScopedMultiInterface<T, I1, I2, I3>(this IServiceCollection serviceCollection)
            where T : class, I1, I2, I3
            where I1 : class
            where I2 : class
            where I3 : class
        {
            serviceCollection.AddScoped<I1, T>();
            serviceCollection.AddScoped<I2, T>();
            serviceCollection.AddScoped<I3, T>();
        }

        public static void AddScopedMultiInterface<T, I1, I2, I3,I4>(this IServiceCollection serviceCollection)
            where T : class, I1, I2, I3,I4
            where I1 : class
            where I2 : class
            where I3 : class
            where I4 : class
        {
            serviceCollection.AddScoped<I1, T>();
            serviceCollection.AddScoped<I2, T>();
            serviceCollection.AddScoped<I3, T>();
            serviceCollection.AddScoped<I4, T>();
        }

        public static void AddScopedMultiInterface<T, I1, I2, I3, I4,I5>(this IServiceCollection serviceCollection)
            where T : class, I1, I2, I3, I4,I5
            where I1 : class
            where I2 : class
            where I3 : class
            where I4 : class
            where I5 : class
        {
            serviceCollection.AddScoped<I1, T>();
            serviceCollection.AddScoped<I2, T>();
            serviceCollection.AddScoped<I3, T>();
            serviceCollection.AddScoped<I4, T>();
            serviceCollection.AddScoped<I5, T>();
        }

        public static void AddScopedMultiInterface<T, I1, I2, I3, I4, I5,I6>(this IServiceCollection serviceCollection)
            where T : class, I1, I2, I3, I4, I5,I6
            where I1 : class
            where I2 : class
            where I3 : class
            where I4 : class
            where I5 : class
            where I6 : class
        {
            serviceCollection.AddScoped<I1, T>();
            serviceCollection.AddScoped<I2, T>();
            serviceCollection.AddScoped<I3, T>();
            serviceCollection.AddScoped<I4, T>();
            serviceCollection.AddScoped<I5, T>();
            serviceCollection.AddScoped<I6, T>();
        }


        /// <summary>
        /// Registers CronService once as a singleton and exposes that same instance as ICronService
        /// and as IInitialisableService, through the two-interface singleton overload.
        /// </summary>
        public static void AddCrons(this IServiceCollection serviceCollection)
        {
            serviceCollection.AddSingletonMultiInterface<
                CronService,
                ICronService,
                IInitialisableService>();
        }


        /// <summary>
        /// One CronProvider for both cron contracts, started by the dependency injector.
        /// </summary>
        public static void AddCronProvider(this IServiceCollection serviceCollection)
        {
            // Uses the three-interface singleton overload, so CronProvider itself and all three
            // contracts resolve to one instance; IAutoInitialise comes from a different library
            // namespace than the other contracts.
            serviceCollection.AddSingletonMultiInterface<CronProvider, ICronProvider, ICronService, DorriBex.CommonLib.DependencyInjection.IAutoInitialise>();
        }

        public static void AddEvents<I,T>(this IServiceCollection serviceCollection)
            where I: class
            where T: EventServiceBase, I, IEventServiceBase
        {
            serviceCollection.AddScoped<I,T>();
            // Being a separate descriptor, this gives a second T per scope, distinct from the one
            // behind I. Repeated calls for different event types each add an IEventServiceBase
            // entry, so all of them can be resolved together as a collection.
            serviceCollection.AddScoped<IEventServiceBase,T>();
        }


        /// <summary>
        /// Checks each registration made so far against the lifetime rules declared on its
        /// implementation type, and throws one ArgumentException listing every violation; it
        /// returns normally when there are none.
        /// </summary>
        public static void ValidateLifeTimes(this IServiceCollection serviceCollection)
        {
            var result = new List<string>();
            foreach(var x in serviceCollection) {

                // Only type-mapped descriptors carry an ImplementationType; factory and instance
                // registrations, such as the interface factories and the obj overloads above, are
                // skipped. For a singleton multi-interface registration only the T-to-T descriptor
                // is checked.
                if(x.ImplementationType != null)
                {
                    // Passing true also returns inheritable attributes declared on base classes,
                    // so such a rule on a base service is checked for its registered subclasses.
                    var attributes = x.ImplementationType.GetCustomAttributes(true);

                    foreach(var attribute in attributes) {

                        var serviceType = attribute as ServiceLifeTimeAttribute;
                        if(serviceType != null)
                        {
                            // Validate decides whether the descriptor's lifetime is acceptable and
                            // supplies msg on failure; errors are collected rather than thrown at
                            // once so one run reports them all. A type with several such
                            // attributes can add several lines.
                            if(!serviceType.Validate(x.Lifetime,out var msg))
                                result.Add($"Invalid Service Registration <{x.ServiceType.Name},{x.ImplementationType.Name}>. {msg}");
                        }
                    }
                }
            }

            if(result.Any())
            {
                // Messages are joined with CRLF; for example, two failing registrations produce a
                // two-line message, each line naming the service and implementation types.
                throw new ArgumentException(string.Join("\r\n",result));
            }

        }



    }
}
