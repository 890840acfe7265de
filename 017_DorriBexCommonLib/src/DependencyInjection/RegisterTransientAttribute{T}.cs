/*
 * Records typeof(T) as the service type through the protected base constructor. AllowMultiple lets
 * one class name several service types, one attribute each.
 */
using System;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using Microsoft.Extensions.DependencyInjection;

namespace DorriBex.CommonLib.DependencyInjection
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [MeansImplicitUse(ImplicitUseKindFlags.InstantiatedNoFixedConstructorSignature)]
    public class RegisterTransientAttribute<T> : RegisterTransientAttribute where T : class
    {
        public RegisterTransientAttribute () : base (typeof (T))
        {
        }

    }

}
