/*
 * Generic base that fixes Type to typeof(T). Its constructor is protected, so it applies only
 * through derived attributes, and a class may carry several of them.
 */
using System;
using JetBrains.Annotations;

namespace DorriBex.CommonLib.DependencyInjection.Base
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [MeansImplicitUse]
    public class DIRegisterAttributeBase<T> : DIRegisterAttributeBase where T : class
    {
        protected DIRegisterAttributeBase() : base(typeof(T))
        {
        }
    }
}
