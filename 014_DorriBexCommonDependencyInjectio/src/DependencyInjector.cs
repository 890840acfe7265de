/*
 * Scans an assembly for classes marked with scoped, transient or singleton registration attributes
 * and adds them to an IServiceCollection. The service type comes from the attribute or is chosen
 * by matching interface names. Classes that also implement IAutoInitialise get a second
 * registration under that interface, so a later call to Initialise can resolve each such service
 * from the built provider and invoke its non-public Initialise methods. The built provider must
 * itself resolve IServiceCollection, because Initialise reads each service's lifetime from it. The
 * bookkeeping collections are static, so every instance shares them for the life of the process.
 */
using DorriBex.CommonLib.Attributes;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.CommonLib.DependencyInjection.Base;
using Microsoft.Extensions.DependencyInjection;
using System.Reflection;

namespace DorriBex.Common.DependencyInjectionLib
{
   
    public class DependencyInjector : IDependencyInjector
    {
        /// <summary>
        /// Concrete types that already have an IAutoInitialise registration; stops a type from
        /// being added under that interface twice when it is registered again.
        /// </summary>
        private static readonly HashSet<Type> _autoInitialise = new HashSet<Type>();
        /// <summary>
        /// Types whose services Initialise runs first, in the order they were added;
        /// PriorityInitialisation_Add ignores duplicates.
        /// </summary>
        private static readonly List<Type> _priorityInitialisations = new List<Type>();
        /// <summary>
        /// Assemblies already passed to RegisterAuto; a second call with the same assembly throws,
        /// even from a different instance.
        /// </summary>
        private static readonly HashSet<Assembly> _alreadyRegistered = new HashSet<Assembly>();

        public IServiceCollection RegisterAuto(IServiceCollection serviceCollection, Assembly assembly)
        {
            return RegisterAuto(serviceCollection, assembly, null);
        }

        /// <summary>
        /// excludeFunc may be null; when given, it is asked about both the concrete type and the
        /// chosen service type, and true for either skips that registration.
        /// </summary>
        public IServiceCollection RegisterAuto(IServiceCollection serviceCollection, Assembly assembly, Func<Type, bool> excludeFunc)
        {
            // HashSet.Add returns false for an assembly already present, which is how a repeated
            // scan is detected.
            if (!_alreadyRegistered.Add(assembly))
            {
                throw new Exception("RegisterAuto should only be called once - " + assembly.GetName().Name);
            }
            foreach (Type item in assembly.GetTypes())
            {
                // Only concrete classes can be built by the container, so interfaces, structs and
                // abstract classes are skipped.
                if (!item.IsClass || item.IsAbstract)
                {
                    continue;
                }

                Type? primaryType = null;
                // Only attributes declared directly on the class are read (inherit is false). Each
                // registration attribute found adds one registration with its lifetime, and a
                // class with none is left unregistered.
                foreach (object attr in item.GetCustomAttributes(false))
                {
                    if (attr is RegisterScopedAttribute scoped)
                    {
                        // An explicit Type on the attribute overrides name-based interface lookup,
                        // but the class must be assignable to it or the scan stops with an
                        // exception.
                        if (scoped.Type != null)
                        {
                            primaryType = scoped.Type;
                            if (!item.IsAssignableTo(primaryType))
                            {
                                throw new Exception($"RegisterAuto - {item} does not implement interface {primaryType} [RegisterScoped]");
                            }
                        }
                        Register(serviceCollection, item, primaryType, ServiceLifetime.Scoped, excludeFunc);
                    }
                    else if (attr is RegisterTransientAttribute transient)
                    {
                        if (transient.Type != null)
                        {
                            primaryType = transient.Type;
                            if(!item.IsAssignableTo(primaryType))
                            {
                                throw new Exception($"RegisterAuto - {item} does not implement interface {primaryType} [RegisterTransient]");
                            }
                        }
                        Register(serviceCollection, item, primaryType, ServiceLifetime.Transient, excludeFunc);
                    }
                    else if (attr is RegisterSingletonAttribute singleton)
                    {
                        if (singleton.Type != null)
                        {
                            primaryType = singleton.Type;
                            if (!item.IsAssignableTo(primaryType))
                            {
                                throw new Exception($"RegisterAuto - {item} does not implement interface {primaryType} [RegisterSingleton]");
                            }
                        }
                        Register(serviceCollection, item, primaryType, ServiceLifetime.Singleton, excludeFunc);
                    }
                    else
                    {
                        // Any other attribute, including unrelated ones, goes to this hook so a
                        // subclass can handle its own registration attributes.
                        RegisterProcessUnknownAttribute(serviceCollection, item, (Attribute)attr);
                    }
                }
            }

            return serviceCollection;
        }

        /// <summary>
        /// Does nothing by default; override to act on attributes that are not one of the three
        /// registration attributes.
        /// </summary>
        protected virtual void RegisterProcessUnknownAttribute(IServiceCollection serviceCollection, Type type, Attribute? attr)
        {
        }

        /// <summary>
        /// Runs initialisation with an empty attribute map, so any initialise method with an
        /// attributed parameter will throw.
        /// </summary>
        public Task Initialise(IServiceProvider serviceProvider)
        {
            Dictionary<Type, object> dictionary = new Dictionary<Type, object>();
            return Initialise(serviceProvider, dictionary);
        }

        /// <summary>
        /// Queues T for early initialisation and returns the provider unchanged for chaining. The
        /// list is static and applies to every later Initialise call.
        /// </summary>
        public IServiceProvider PriorityInitialisation_Add<T>(IServiceProvider serviceProvider) where T : class
        {
            if (!_priorityInitialisations.Contains(typeof(T)))
            {
                _priorityInitialisations.Add(typeof(T));
            }
            return serviceProvider;
        }

        /// <summary>
        /// attributes maps an attribute type to the value passed for any initialise parameter that
        /// carries that attribute.
        /// </summary>
        public async Task Initialise(IServiceProvider serviceProvider, Dictionary<Type, object> attributes)
        {
            // Copied into a list so that priority services can be removed and are not initialised
            // again in the second pass.
            List<IAutoInitialise> services = serviceProvider.GetServices<IAutoInitialise>().ToList();

            IServiceCollection serviceCollection = serviceProvider.GetRequiredService<IServiceCollection>();
            foreach (Type priorityType in _priorityInitialisations)
            {
                Type init = priorityType;
                // The first resolved service whose runtime type is assignable to the priority type
                // is chosen. Example: priority list [IA, IB] with services [B, A, C], where A
                // implements IA and B implements IB, initialises A, then B, then C.
                IAutoInitialise? service = services.FirstOrDefault(x=> x.GetType().IsAssignableTo(init));
                if (service == null)
                {
                    throw new Exception($"Auto Initialise, could not locate service for PriorityInitialisation {init}");
                }

                await Initialise(service, serviceProvider, serviceCollection, attributes);
                services.Remove(service);

            }

            foreach (IAutoInitialise service in services)
            {
                await Initialise(service, serviceProvider, serviceCollection, attributes);
            }
        }

        protected virtual async Task Initialise(IAutoInitialise service, IServiceProvider serviceProvider, IServiceCollection serviceCollection, Dictionary<Type, object> attributes)
        {
            // The lifetime comes from the descriptor whose implementation type equals the
            // service's runtime type. Singleton IAutoInitialise and interface registrations are
            // factories with no ImplementationType, so for singletons this finds the concrete
            // self-registration, which has the Singleton lifetime.
            ServiceDescriptor? descriptor = serviceCollection.FirstOrDefault(x => (x.IsKeyedService ? x.KeyedImplementationType : x.ImplementationType) == service.GetType());
            if (descriptor == null)
            {
                    throw new Exception("Auto Initialise, could not locate service lifetime for " + service.GetType().Name);
            }

            try
            {
                // The main Initialise method comes first, followed by any methods marked with
                // InitialiseMethodAttribute.
                List<MethodInfo> methods = LocateInitialises(service, descriptor.Lifetime);

                foreach (MethodInfo method in methods)
                {

                    List<object> list = new List<object>();
                    foreach (ParameterInfo item in method.GetParameters())
                    {
                        bool resolved = false;
                        IEnumerable<Attribute> customAttributes = item.GetCustomAttributes();

                        // A parameter with any attribute must be filled from the attributes map.
                        // The first entry whose key attribute is on the parameter wins, and if
                        // none is found the call fails rather than falling back to the provider.
                        if (customAttributes.Any())
                        {
                            foreach (KeyValuePair<Type, object> attributeEntry in attributes)
                            {
                                if (item.GetCustomAttribute(attributeEntry.Key) != null)
                                {
                                    list.Add(attributeEntry.Value);
                                    resolved = true;
                                    break;
                                }
                            }

                            if (!resolved)
                            {
                                throw new Exception($"Auto Initialise, {service.GetType()} unknown Attributes {item.Name}");
                            }
                        }

                        if (!resolved)
                        {
                            // Parameters without attributes are resolved from the given provider;
                            // one that cannot be resolved stops initialisation.
                            object? parameterService = serviceProvider.GetService(item.ParameterType);
                            if (parameterService == null)
                            {
                                throw new Exception($"Auto Initialise, {service.GetType()} unknown parameter {item.Name}");
                            }
                            list.Add(parameterService);
                        }
                    }


                    // Static methods are invoked with no target. Only a return type of exactly
                    // Task is awaited; any other return value, including Task<T>, is discarded
                    // without awaiting.
                    if (method.IsStatic)
                    {
                        if (method.ReturnType == typeof(Task))
                        {
                            await (Task) method.Invoke(null, list.ToArray());      
                        }
                        else
                        {
                            method.Invoke(null, list.ToArray());
                        }
                    }
                    else
                    {
                        if (method.ReturnType == typeof(Task))
                        {
                            await (Task)method.Invoke(service, list.ToArray());

                        }
                        else
                        {
                            method.Invoke(service, list.ToArray());

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Wraps any failure, such as an unresolvable parameter or an exception inside an
                // initialise method, with the service's type name and keeps the original as the
                // inner exception.
                throw new Exception("Error initialising " + service.GetType().Name, ex);
            }
        }

        /// <summary>
        /// Scoped and transient services must supply a non-public static Initialise, and singletons
        /// a non-public instance one. initStatic reports which kind was required so
        /// LocateInitialises searches for the same kind.
        /// </summary>
        protected virtual MethodInfo LocateInitialise(object service, ServiceLifetime lifetime, out bool initStatic)
        {
            initStatic = false;
            if (lifetime == ServiceLifetime.Scoped || lifetime == ServiceLifetime.Transient)
            {
                initStatic = true;
            }

            MethodInfo? initialise;
            if (initStatic)
            {
                // First looks for a static Initialise declared on the runtime type, then retries
                // with FlattenHierarchy so that a protected static Initialise on a base class is
                // also found. A private static method of a base class is not returned by either
                // search.
                initialise = service.GetType().GetMethod("Initialise", BindingFlags.Static | BindingFlags.NonPublic);
                if (initialise == null)
                {
                    initialise = service.GetType().GetMethod("Initialise", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
                    if (initialise == null)
                    {
                        throw new Exception($"Auto Initialise, {service.GetType()} could not locate Initialise method, should be static private/protected");
                    }
                }
                
            }
            else
            {
                // There is no retry here, because an instance lookup without DeclaredOnly already
                // includes inherited protected methods.
                initialise = service.GetType().GetMethod("Initialise", BindingFlags.Instance | BindingFlags.NonPublic);
                if (initialise == null)
                {
                    throw new Exception($"Auto Initialise, {service.GetType()} could not locate Initialise method, should be instance private/protected");
                }
            }

            return initialise;
        }

        protected virtual List<MethodInfo> LocateInitialises(object service, ServiceLifetime lifetime)
        {
            List<MethodInfo> methodInfos = new List<MethodInfo>();
            bool initStatic;
            MethodInfo method = LocateInitialise(service, lifetime, out initStatic);
            methodInfos.Add(method);
            if (initStatic)
            {
                // Extra methods are gathered with the same static or instance kind as the main
                // Initialise; marked methods of the other kind are ignored.
                methodInfos.AddRange(service.GetType()
                          .GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy)
                          .Where(x => x.GetCustomAttribute<InitialiseMethodAttribute>() != null));
            }
            else
            {
                methodInfos.AddRange(service.GetType()
                          .GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy)
                          .Where(x => x.GetCustomAttribute<InitialiseMethodAttribute>() != null));
            }

            return methodInfos;
        }

        /// <summary>
        /// Adds one class under the given lifetime. With no interfaceType, LocateInterface supplies
        /// the service type, and a class whose service type cannot be found makes the whole scan
        /// fail.
        /// </summary>
        protected virtual void Register(IServiceCollection serviceCollection, Type concreteType, Type? interfaceType, ServiceLifetime serviceLifeTime, Func<Type, bool>? excludeFunc)
        {
            if (interfaceType is null)
            {
                interfaceType = LocateInterface(concreteType);
            }

            if (interfaceType != null)
            {
                // The exclusion check runs after the service type is chosen, so a type the filter
                // would exclude still throws if no interface can be found for it.
                if (excludeFunc != null)
                {
                    if (excludeFunc(concreteType))
                    {
                        return;
                    }
                    if (excludeFunc(interfaceType))
                    {
                        return;
                    }
                }
                if (serviceLifeTime == ServiceLifetime.Scoped)
                {
                    serviceCollection.AddScoped(interfaceType, concreteType);
                    // Scoped and transient IAutoInitialise registrations name the concrete type
                    // directly, so the container builds a separate instance for them instead of
                    // sharing the one resolved through interfaceType.
                    if (typeof(IAutoInitialise).IsAssignableFrom(concreteType) && !_autoInitialise.Contains(concreteType))
                    {
                        serviceCollection.AddScoped(typeof(IAutoInitialise), concreteType);
                        _autoInitialise.Add(concreteType);
                    }
                }
                
                if (serviceLifeTime == ServiceLifetime.Transient)
                {
                    serviceCollection.AddTransient(interfaceType, concreteType);
                    if (typeof(IAutoInitialise).IsAssignableFrom(concreteType) && !_autoInitialise.Contains(concreteType))
                    {
                        serviceCollection.AddTransient(typeof(IAutoInitialise), concreteType);
                        _autoInitialise.Add(concreteType);
                    }
                }

                if (serviceLifeTime == ServiceLifetime.Singleton)
                {
                    // The concrete type is registered as itself only once, so one instance is
                    // shared. The IAutoInitialise and interface registrations below forward to it
                    // through factories and do not build their own.
                    if (!serviceCollection.Any(x => x.ServiceType == concreteType))
                    {
                        serviceCollection.AddSingleton(concreteType, concreteType);
                    }

                    if (typeof(IAutoInitialise).IsAssignableFrom(concreteType) && !_autoInitialise.Contains(concreteType))
                    {
                        serviceCollection.AddSingleton(typeof(IAutoInitialise), x => x.GetRequiredService(concreteType));
                        _autoInitialise.Add(concreteType);
                    }

                    // When the attribute names the class itself as its type, the self-registration
                    // above is its only registration.
                    if (interfaceType != concreteType)
                    {
                        serviceCollection.AddSingleton(interfaceType, x => x.GetRequiredService(concreteType));
                        return;
                    }

                }
            }
            else
            {
                throw new Exception($"RegisterAuto - unable to determine interface for {concreteType}");
            }
        }

        protected virtual Type? LocateInterface(Type concreteType)
        {
            Type type = null;
            List<Type> interfaces = new List<Type>();

            foreach (Type @interface in concreteType.GetInterfaces())
            {
                // The attribute type is compared exactly, so an attribute derived from
                // NotRegistrableAttribute does not exclude the interface.
                if (!@interface.GetCustomAttributes(true).Any(x => x.GetType() == typeof(NotRegistrableAttribute)))
                {
                    interfaces.Add(@interface);
                }
            }

            if (interfaces.Any())
            {
                if (interfaces.Count == 1)
                {
                    type = interfaces[0];

                }
                else
                {
                    Type? iname = interfaces.FirstOrDefault(x => x.Name == ("I" + concreteType.Name));
                    if (iname == null)
                    {
                        iname = interfaces.FirstOrDefault(x => x.Name.StartsWith("I" + concreteType.Name));
                    }

                    if (iname == null)
                    {
                        iname = interfaces.FirstOrDefault(x => x.Name.EndsWith(concreteType.Name));
                    }

                    if (iname != null)
                    {
                        type = iname;
                    }
                }
            }

            return type;
        }

    }
}
