/*
 * Attributes that declare which dependency-injection lifetimes a service type may be registered
 * with. Validate checks a proposed lifetime against that list and builds an error message when the
 * lifetime is not in it.
 */
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;

namespace DorriBex.Common.DeviceLib.Attributes
{
  public abstract class ServiceLifeTimeAttribute : Attribute
  {
    protected readonly List<ServiceLifetime> _validLifetimes = new List<ServiceLifetime>();

    public bool Validate(ServiceLifetime lifeTime, out string error)
    {
      error = "";
      if (!_validLifetimes.Contains(lifeTime))
      {
        // The message lists every allowed lifetime, each followed by a comma and a space.
        error = $"Scope should be one of the following ";

        foreach (var lt in _validLifetimes)
          error += lt.ToString() + ", ";
        return false;
      }
      return true;
    }

  }

  public class ServiceLifeTimeMustBeAttribute : ServiceLifeTimeAttribute
  {
    public ServiceLifeTimeMustBeAttribute(ServiceLifetime lifeTime)
    {
      _validLifetimes.Add(lifeTime);
    }
    /// <summary>
    /// The two-argument form allows either lifetime, for example Scoped or Singleton.
    /// </summary>
    public ServiceLifeTimeMustBeAttribute(ServiceLifetime lifeTime, ServiceLifetime lifeTime2)
    {
      _validLifetimes.Add(lifeTime);
      _validLifetimes.Add(lifeTime2);
    }
  }
}
