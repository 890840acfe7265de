/*
 * Singleton registration marker built on DIRegisterAttributeBase. The public constructor leaves
 * Type null, and the protected one serves RegisterSingletonAttribute<T>. Unlike the scoped and
 * transient forms, this non-generic form sets AllowMultiple.
 */
using System;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using Microsoft.Extensions.DependencyInjection;

namespace DorriBex.CommonLib.DependencyInjection
{
    using DorriBex.CommonLib.DependencyInjection.Base;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [MeansImplicitUse(ImplicitUseKindFlags.InstantiatedNoFixedConstructorSignature)]
    public class RegisterSingletonAttribute : DIRegisterAttributeBase
    {
        public RegisterSingletonAttribute () : base ()
        {
        }

        protected RegisterSingletonAttribute (Type type) : base (type)
        {
        }

    }

}
