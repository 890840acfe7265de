/*
 * Abstract base for class-level registration attributes. Type holds an optional service type: it
 * is null through the parameterless constructor and set once through the protected one.
 */
using System;
using JetBrains.Annotations;

namespace DorriBex.CommonLib.DependencyInjection.Base
{
    [AttributeUsage(AttributeTargets.Class)]
    [MeansImplicitUse]
    public abstract class DIRegisterAttributeBase : Attribute
    {
        public Type Type { get; private set; }

        protected DIRegisterAttributeBase()
        {
        }

        protected DIRegisterAttributeBase(Type type)
        {
            Type = type;
        }
    }
}
