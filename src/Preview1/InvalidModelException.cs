/*
 * ArgumentException describing an invalid model; the member-aware constructors seed Errors with
 * the message under the member name, and Model can carry the rejected object through an
 * initializer.
 */
using System;

namespace Dalnonix.Cms.Preview1;

public class InvalidModelException : ArgumentException
{
    public InvalidModelException(string message) : base(message) {}

    public InvalidModelException(string message, Exception innerException) : base(message, innerException) {}

    public InvalidModelException(string message, string member) : this(message, member, message, innerException: null)
    {
    }

    public InvalidModelException(string message, string member, Exception? innerException)
        : this(message, member, message, innerException)
    {
    }

    private InvalidModelException(string message, string member, string memberMessage, Exception? innerException)
        : base(message, innerException)
    {
        ArgumentNullException.ThrowIfNull(member);
        ArgumentNullException.ThrowIfNull(memberMessage);

        // Example: message "Name is required" with member "Name" yields one entry, and because
        // keys ignore case, Errors["name"] returns that single message.
        Errors = new ModelErrorDictionary { { member, memberMessage } };
    }

    public ModelErrorDictionary Errors { get; init; } = new();

    public object? Model { get; init; }
}
