/*
 * Defines when OutdatedResourceException.ThrowIfOutdated passes and when it throws, using theory
 * data of incoming and existing times around a fixed noon. The tests also check the default
 * message and a message passed in.
 */
using System;
using Dalnonix.Cms.Preview1;
using Xunit;

namespace Dalnonix.Cms.Tests;

public class OutdatedResourceExceptionTests
{
    private static readonly DateTimeOffset Noon = new(2026, 1, 1, 12, 0, 0, TimeSpan.Zero);

    /// <summary>
    /// DateTimeOffset.MinValue on either side counts as an unset time and is accepted.
    /// </summary>
    public static TheoryData<DateTimeOffset, DateTimeOffset> Accepted => new()
    {
        { Noon, Noon },
        { DateTimeOffset.MinValue, Noon },
        { Noon, DateTimeOffset.MinValue },
        { Noon, Noon.AddMilliseconds(450) },
    };

    public static TheoryData<DateTimeOffset, DateTimeOffset> Outdated => new()
    {
        { Noon, Noon.AddSeconds(1) },
        { Noon.AddMilliseconds(100), Noon.AddMilliseconds(450) },
    };

    [Theory]
    [MemberData(nameof(Accepted))]
    public void ThrowIfOutdated_passes_matching_or_unset_times(DateTimeOffset incoming, DateTimeOffset existing)
    {
        OutdatedResourceException.ThrowIfOutdated(incoming, existing);
    }

    [Theory]
    [MemberData(nameof(Outdated))]
    public void ThrowIfOutdated_throws_with_the_default_or_given_message(DateTimeOffset incoming, DateTimeOffset existing)
    {
        var byDefault = Assert.Throws<OutdatedResourceException>(() => OutdatedResourceException.ThrowIfOutdated(incoming, existing));
        // A message given as the third argument replaces the default text.
        var given = Assert.Throws<OutdatedResourceException>(() => OutdatedResourceException.ThrowIfOutdated(incoming, existing, "stale"));

        Assert.Equal("The resource has been updated since last retrieved and will therefore not be modified.", byDefault.Message);
        Assert.Equal("stale", given.Message);
    }
}
