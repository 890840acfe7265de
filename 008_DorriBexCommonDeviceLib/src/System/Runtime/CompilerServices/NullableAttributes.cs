using System;

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// The compiler reads this to record nullability; it is internal so each assembly keeps its own
    /// copy.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        /// <summary>
        /// A single flag covers the whole type, while the array form gives one flag per nested type
        /// argument.
        /// </summary>
        public NullableAttribute(byte flag) => NullableFlags = new[] { flag };

        /// <summary>
        /// Stores the array of byte flags that indicate whether reference type, which is not generic or is generic
        /// type with unconstrained type parameters or array, is non-nullable.
        /// </summary>
        public byte[] NullableFlags;

        public NullableAttribute(byte[] flags) => NullableFlags = flags;
    }

    /// <summary>
    /// Specifies the default nullable bool? that applies to any member or parameter where the nullable flag is not specified or available to determine correct nullability.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Delegate | AttributeTargets.Interface, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableContextAttribute : Attribute
    {
        /// <summary>
        /// The nullable bool? for reference type, which is not generic or is generic type with unconstrained type parameters or array.
        /// </summary>
        public byte Flag;

        /// <summary>
        /// The flag sets the default nullability for members that carry no NullableAttribute.
        /// </summary>
        public NullableContextAttribute(byte flag) => Flag = flag;
    }
}
