/*
 * Data-free marker attribute restricted to methods; only its presence on a method carries meaning.
 */
using System;

namespace DorriBex.CommonLib.Attributes
{
    [AttributeUsage(AttributeTargets.Method)]
    public class InitialiseMethodAttribute : Attribute
    {
        public InitialiseMethodAttribute()
        {
        }
    }
}
