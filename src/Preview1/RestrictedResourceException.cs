/*
 * Sealed InvalidOperationException for restricted resources; constructors take no arguments, a
 * message, or message plus inner exception.
 */
using System;

namespace Dalnonix.Cms.Preview1;

public sealed class RestrictedResourceException : InvalidOperationException
{
    public RestrictedResourceException() {}

    public RestrictedResourceException(string message) : base(message) {}

    public RestrictedResourceException(string message, Exception innerException) : base(message, innerException) {}
}
