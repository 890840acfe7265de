/*
 * Attributes that restrict which ServiceLifetime a class may be registered with. The abstract base
 * owns the list of allowed lifetimes and the Validate check. The concrete
 * ServiceLifeTimeMustBeAttribute fills that list from its constructor arguments, so the list is
 * complete before Validate can be called on an applied attribute.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Generic;

namespace DorriBex.CommonLib.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public abstract class ServiceLifeTimeAttribute : Attribute
    {
        protected readonly List<ServiceLifetime> _validLifetimes = new List<ServiceLifetime>();
        
        protected ServiceLifeTimeAttribute()
        {
        }
        
        /// <summary>
        /// Returns true with an empty error when lifeTime is in the list. Otherwise it lists every
        /// allowed value: with Singleton and Scoped allowed and Transient given, the error is
        /// "Scope should be one of the following Singleton, Scoped, ", trailing separator included.
        /// </summary>
        public bool Validate(ServiceLifetime lifeTime, out string error)
        {
            error = "";
            if (!_validLifetimes.Contains(lifeTime))
            {
                error = "Scope should be one of the following ";
                foreach (var scope in _validLifetimes)
                    error += $"{scope.ToString()}, ";
                
                return false;
            }
    
            return true;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ServiceLifeTimeMustBeAttribute : ServiceLifeTimeAttribute
    {
        public ServiceLifeTimeMustBeAttribute(ServiceLifetime lifeTime) : base()
        {
            _validLifetimes.Add(lifeTime);
        }
        
        /// <summary>
        /// Passing the same lifetime twice stores it twice, so the error then names it twice.
        /// </summary>
        public ServiceLifeTimeMustBeAttribute(ServiceLifetime lifeTime, ServiceLifetime lifeTime2)
        {
            _validLifetimes.Add(lifeTime);
            _validLifetimes.Add(lifeTime2);
        }
    }
}
