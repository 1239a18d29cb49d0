using System;

namespace Microsoft.CodeAnalysis
{
#pragma warning disable CS0436
    // Types are in CodeAnalysis namespace to give the best experience in the IDE; putting them elsewhere may confuse
    // users if they’re accidentally referenced by code
    // Keep this type internal to lower the risk of causing confusion

    /// <summary>
    /// Indicates that the compiler has emitted this type into the assembly as an embedded type.
    /// The embedded type is for internal compiler use only and is generally not intended to be visible to user code.
    /// </summary>
    internal sealed class EmbeddedAttribute : global::System.Attribute
    {
        /// <summary>Initializes the attribute.</summary>
        public EmbeddedAttribute() { }
    }
#pragma warning restore CS0436
}
