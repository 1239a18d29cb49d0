/*
 * Settable form of IChangeTrackable's LastModified; EditorBrowsable Never hides it from editor
 * completion lists.
 */
using System;
using System.ComponentModel;

namespace Dalnonix.Cms.Preview1;

/// <summary>
///     Defines mutable change tracking metadata about an entity.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public interface IWritableChangeTrackable
{
    /// <inheritdoc cref="IChangeTrackable.LastModified" />
    DateTimeOffset LastModified
    {
        get;
        set;
    }
}
