/*
 * Sealed exception for denied access, carrying a message and optionally an inner exception.
 */
using System;

namespace Dalnonix.Cms.Preview1;

public sealed class AccessDeniedException : Exception
{
    public AccessDeniedException(string message) : base(message)
    {
    }

    public AccessDeniedException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
