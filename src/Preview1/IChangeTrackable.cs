using System;

namespace Dalnonix.Cms.Preview1;

/// <summary>
///     Defines change tracking metadata about an entity.
/// </summary>
public interface IChangeTrackable
{
    /// <summary>
    ///     Gets the last UTC modification date of the entity.
    /// </summary>
    DateTimeOffset LastModified { get; }
}
