/*
 * General, unsealed exception carrying a message and optionally an inner exception.
 */
using System;

namespace Dalnonix.Cms.Preview1;

public class CmsException : Exception
{
    public CmsException(string message) : base(message)
    {
    }

    public CmsException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
