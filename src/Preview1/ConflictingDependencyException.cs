/*
 * Unsealed InvalidOperationException for violated dependencies between resources; both
 * constructors require a message, and the optional inner exception keeps the underlying cause for
 * callers catching invalid-operation errors.
 */
using System;

namespace Dalnonix.Cms.Preview1;

/// <summary>
///     The exception that is throw when a dependency on resources is violated.
///     <para>
///         E.g. when the same resource is included in multiple dalnonix publish events, or attempted deleted when other
///         resources are depending on it.
///     </para>
/// </summary>
public class ConflictingDependencyException : InvalidOperationException
{
    public ConflictingDependencyException(string message) : base(message) {}

    public ConflictingDependencyException(string message, Exception innerException) : base(message, innerException) {}
}
