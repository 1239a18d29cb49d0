/*
 * Sealed InvalidOperationException for disallowed resource operations, constructible with no
 * arguments, a message, or a message plus inner exception.
 */
using System;

namespace Dalnonix.Cms.Preview1;

public sealed class InvalidResourceOperationException : InvalidOperationException
{
    public InvalidResourceOperationException() {}

    public InvalidResourceOperationException(string message) : base(message) {}

    public InvalidResourceOperationException(string message, Exception innerException) : base(message, innerException) {}
}
