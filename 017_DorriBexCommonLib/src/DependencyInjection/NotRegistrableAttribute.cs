/*
 * Data-free marker that, unlike the class-only Register attributes, can also be placed on
 * interfaces.
 */
using System;
using JetBrains.Annotations;

namespace DorriBex.CommonLib.DependencyInjection;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
public class NotRegistrableAttribute : Attribute
{
    public NotRegistrableAttribute()
    {
    }
}
