/*
 * Sealed exception for unauthorized requests; derives directly from Exception and always requires
 * a message.
 */
using System;

namespace Dalnonix.Cms.Preview1;

public sealed class UnauthorizedException : Exception
{
    public UnauthorizedException(string message) : base(message)
    {
    }

    public UnauthorizedException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
