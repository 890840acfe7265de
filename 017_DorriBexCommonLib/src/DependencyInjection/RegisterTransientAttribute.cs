/*
 * Transient registration marker built on DIRegisterAttributeBase. The public constructor leaves
 * Type null; the protected one exists for RegisterTransientAttribute<T> to pass typeof(T). Without
 * AllowMultiple, a class can carry this form only once.
 */
using System;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.CommonLib.DependencyInjection.Base;

namespace DorriBex.CommonLib.DependencyInjection
{
    [AttributeUsage(AttributeTargets.Class)]
    [MeansImplicitUse(ImplicitUseKindFlags.InstantiatedNoFixedConstructorSignature)]
    public class RegisterTransientAttribute : DIRegisterAttributeBase
    {
        public RegisterTransientAttribute () : base ()
        {
        }

        protected RegisterTransientAttribute (Type type) : base (type)
        {
        }

    }

}
