using System;

namespace Microsoft.CodeAnalysis
{
    /// <summary>
    /// A synthetic attribute used to mark APIs as being shipped from the compiler.
    /// </summary>
    internal sealed class EmbeddedAttribute : Attribute
    {
    }
}
