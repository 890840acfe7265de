/*
 * Checks each non-keyed registration that names an implementation type against the
 * ServiceLifeTimeAttribute instances on that type, including inherited ones, and reports all
 * mismatches together.
 */
using Microsoft.Extensions.DependencyInjection;
using DorriBex.CommonLib.Attributes;

namespace DorriBex.Common.DependencyInjectionLib.Extensions
{
    public static class IServiceCollectionExtension
    {
        public static void ValidateLifetimes(this IServiceCollection serviceCollection)
        {
            List<string> errorMessages = new List<string>();
            foreach (ServiceDescriptor service in serviceCollection)
            {
                // Factory and instance registrations have no ImplementationType and are not
                // checked. The singleton interface forwards that DependencyInjector adds are
                // skipped for this reason, and only their concrete self-registration is validated.
                if (!service.IsKeyedService && service.ImplementationType != null)
                {
                    object[] attributes = service.ImplementationType.GetCustomAttributes(true);
                    foreach (object attr in attributes)
                    {
                        if (attr is ServiceLifeTimeAttribute serviceLifeTimeAttribute)
                        {
                            if (!serviceLifeTimeAttribute.Validate(service.Lifetime, out string message))
                            {
                                errorMessages.Add($"Invalid Service Registration <{service.ServiceType.Name},{service.ImplementationType.Name}> is {service.Lifetime}. {message}");
                            }
                        }
                    }
                }
            }

            if (errorMessages.Any())
            {
                // All messages are joined with CRLF into one ArgumentException, so a single
                // failure lists every invalid registration.
                throw new ArgumentException(string.Join("\r\n",errorMessages));
            }
        }
    }
}
