/*
 * Data-free marker for methods; like the initialise marker, it holds no state of its own.
 */
using System;

namespace DorriBex.CommonLib.Attributes
{
    [AttributeUsage(AttributeTargets.Method)]
    public class MustCallBaseAttribute : Attribute
    {
        public MustCallBaseAttribute()
        {
        }
    }
}
