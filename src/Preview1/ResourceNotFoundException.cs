/*
 * Unsealed InvalidOperationException for a missing resource; both constructors require a message.
 */
using System;

namespace Dalnonix.Cms.Preview1;

public class ResourceNotFoundException : InvalidOperationException
{
    public ResourceNotFoundException(string message) : base(message) {}

    public ResourceNotFoundException(string message, Exception innerException) : base(message, innerException) {}
}
