/*
 * Contract for one page of results: enumerating it yields the page's items, and the paging numbers
 * say where the page sits. IsSinglePage is a default interface method, so implementations inherit
 * it and it is reached through the interface type.
 */
using System.Collections;
using System.Collections.Generic;

namespace Dalnonix.Cms.Preview1;

/// <summary>
/// Defines a paged enumerable interface for retrieving a collection of items and the informtion about
/// paging the result.
/// </summary>
/// <typeparam name="T">The type of element in the collection.</typeparam>
public interface IPagedEnumerable<out T> : IEnumerable<T>
{
    /// <summary>
    /// Gets the source collection of <typeparamref name="T"/> elements.
    /// </summary>
    IEnumerable<T> Items { get; }

    /// <summary>
    /// Gets the currently retrieved page index of the source collection.
    /// </summary>
    int PageIndex { get; }

    /// <summary>
    /// Gets the size of retrieved page of the source collection.
    /// </summary>
    int PageSize { get; }

    /// <summary>
    /// Gets the total number of elements in the queryable collection.
    /// </summary>
    int TotalItemCount { get; }

    /// <summary>
    /// Gets a value indicating the paged results is the single page of the queryable result.
    /// </summary>
    /// <returns><c>false</c> if the total item count is unknown, <c>true</c> if the complete collection is retrieved,
    /// <c>false</c> otherwise.</returns>
    public bool IsSinglePage()
    {
        // Without this guard the unknown marker of -1 would make PageSize >= TotalItemCount true
        // for every first page.
        if (TotalItemCount == PagedEnumerable.UnknownTotalItemCount)
        {
            return false;
        }

        // Example: index 0, size 100, total 37 gives true; total 150 or index 1 gives false.
        return PageIndex == 0 && PageSize >= TotalItemCount;
    }
}
