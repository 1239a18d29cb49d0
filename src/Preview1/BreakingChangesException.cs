/*
 * Sealed InvalidOperationException for model resource changes the client cannot handle; unlike
 * several sibling exceptions it can also be created without any message.
 */
using System;

namespace Dalnonix.Cms.Preview1;

/// <summary>
///     The exception that is throw when the CMS client would break due to unsupported changes in the model resources.
/// </summary>
public sealed class BreakingChangesException : InvalidOperationException
{
    public BreakingChangesException() {}

    public BreakingChangesException(string message) : base(message) {}

    public BreakingChangesException(string message, Exception innerException) : base(message, innerException) {}
}
