/*
 * Unsealed InvalidOperationException for conflicting resources; every constructor requires a
 * message, and it can be subclassed.
 */
using System;

namespace Dalnonix.Cms.Preview1;

public class ConflictingResourceException : InvalidOperationException
{
    public ConflictingResourceException(string message) : base(message) {}

    public ConflictingResourceException(string message, Exception innerException) : base(message, innerException) {}
}
