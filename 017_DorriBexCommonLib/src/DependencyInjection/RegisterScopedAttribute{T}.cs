/*
 * Records typeof(T) as the service type through the protected base constructor. AllowMultiple lets
 * one class carry several, for example RegisterScoped<IA> and RegisterScoped<IB>.
 */
using System;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using Microsoft.Extensions.DependencyInjection;

namespace DorriBex.CommonLib.DependencyInjection
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [MeansImplicitUse(ImplicitUseKindFlags.InstantiatedNoFixedConstructorSignature)]
    public class RegisterScopedAttribute<T> : RegisterScopedAttribute where T : class
    {
        public RegisterScopedAttribute() : base(typeof(T))
        {
        }
    }
}
