/*
 * Scoped registration marker built on DIRegisterAttributeBase. The public constructor leaves Type
 * null; the protected one exists for RegisterScopedAttribute<T> to pass typeof(T). Without
 * AllowMultiple, a class can carry this non-generic form only once.
 */
using System;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using Microsoft.Extensions.DependencyInjection;

namespace DorriBex.CommonLib.DependencyInjection
{
    using DorriBex.CommonLib.DependencyInjection.Base;

    [AttributeUsage(AttributeTargets.Class)]
    [MeansImplicitUse(ImplicitUseKindFlags.InstantiatedNoFixedConstructorSignature)]
    public class RegisterScopedAttribute : DIRegisterAttributeBase
    {
        public RegisterScopedAttribute () : base ()
        {
        }

        protected RegisterScopedAttribute (Type type) : base (type)
        {
        }

    }

}
