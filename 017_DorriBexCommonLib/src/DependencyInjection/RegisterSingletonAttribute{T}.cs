/*
 * Records typeof(T) as the service type through the protected base constructor. It is repeatable,
 * so one class can list several service types.
 */
using System;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using Microsoft.Extensions.DependencyInjection;

namespace DorriBex.CommonLib.DependencyInjection
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [MeansImplicitUse(ImplicitUseKindFlags.InstantiatedNoFixedConstructorSignature)]
    public class RegisterSingletonAttribute<T> : RegisterSingletonAttribute where T : class
    {
        public RegisterSingletonAttribute() : base(typeof(T))
        {
        }
    }
}
