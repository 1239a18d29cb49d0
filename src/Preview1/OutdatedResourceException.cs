/*
 * Exception for changing a resource whose timestamp moved since it was read. ThrowIfOutdated
 * compares the caller's copy with the stored one and throws unless they match, tolerating a
 * mismatch limited to milliseconds.
 */
using System;

namespace Dalnonix.Cms.Preview1;

public class OutdatedResourceException : Exception
{
    internal const string DefaultMessage = "The resource has been updated since last retrieved and will therefore not be modified.";

    public OutdatedResourceException()
    {
    }

    public OutdatedResourceException(string message) : base(message)
    {
    }

    public static void ThrowIfOutdated(DateTimeOffset incoming, DateTimeOffset existing, string? exceptionMessage = null)
    {
        // Existing value not set on creation items from API endpoint. Skip checking to-be deleted items, which have incoming DateTimeOffset.MinValue.
        if (existing == DateTimeOffset.MinValue || incoming == DateTimeOffset.MinValue)
        {
            return;
        }

        // Positive when the stored value is later; e.g. existing 12:00:00.450 against incoming
        // 12:00:00.000 gives 450 ms, which the second branch accepts because incoming has no
        // milliseconds and 450 does not exceed existing's 450.
        var offset = existing - incoming;

        if (offset == TimeSpan.Zero)
        {
            // The timestamps are equal.
        }

        // Workaround to account for some changes in datetime including seconds. These cases only contains mismatch in millisecond.
        else if (incoming.Millisecond == 0 && offset > TimeSpan.Zero && offset.TotalMilliseconds <= existing.Millisecond)
        {
            // The timestamps are equal without milliseconds.
        }
        else
        {
            // The timestamps do not match.
            throw new OutdatedResourceException(exceptionMessage ?? DefaultMessage);
        }
    }
}
