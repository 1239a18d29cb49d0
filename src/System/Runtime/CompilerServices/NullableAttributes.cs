using System;

#pragma warning disable CS0436 // The type 'NullableAttribute' in 'NullableAttribute.cs' conflicts with the imported type

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Specifies the nullability of a type. This is compiler generated.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        /// <summary>The nullability_flags for the type.</summary>
        public readonly byte[] NullableFlags;

        /// <summary>Constructor. The <paramref name="value"/> is the starting node of the flag tree (k-ary)</summary>
        public NullableAttribute(byte value) => NullableFlags = new byte[] { value };

        /// <summary>Constructor. The <paramref name="value"/> is a pre-order refinement of the flag tree</summary>
        public NullableAttribute(byte[] value) => NullableFlags = value;
    }

    /// <summary>
    /// Specifies the default nullability context for code in the type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Interface | AttributeTargets.Delegate, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableContextAttribute : Attribute
    {
        /// <summary>The value for the context flag</summary>
        public readonly byte Flag;

        /// <summary>Constructor. The value of the <paramref name="context"/> is the default context flag</summary>
        public NullableContextAttribute(byte context) => Flag = context;
    }
}

#pragma warning restore CS0436 // The type 'NullableAttribute' in 'NullableAttribute.cs' conflicts with the imported type
