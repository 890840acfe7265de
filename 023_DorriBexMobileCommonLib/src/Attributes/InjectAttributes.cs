/*
 * Declares two marker attributes, the second deriving from the first. The JetBrains annotations
 * make code analysis treat members they mark as used.
 */
using JetBrains.Annotations;

namespace DorriBex.Mobile.CommonLib.Attributes;

[MeansImplicitUse, UsedImplicitly(ImplicitUseKindFlags.Assign)]
public class InjectAttribute : Attribute
{
    public InjectAttribute()
    {
    }
}

[MeansImplicitUse]
public sealed class InjectNotRequiredAttribute : InjectAttribute
{
    public InjectNotRequiredAttribute()
    {
    }
}
