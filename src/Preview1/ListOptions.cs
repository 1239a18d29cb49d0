/*
 * Base record for list queries holding page index and size, defaulting to page 0 and the shared
 * default size of 100.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Dalnonix.Cms.Preview1;

public abstract record ListOptions
{
    public const int MaxPageIndex = 10_000;
    public const int MaxPageSize = 10_000;
    public const int DefaultPageSize = PagedEnumerable.DefaultPageSize;

    protected ListOptions(int PageIndex = 0, int PageSize = DefaultPageSize) => (this.PageIndex, this.PageSize) = (PageIndex, PageSize);

    /// <summary>
    /// The Range limits apply only when a DataAnnotations validator runs; the constructor accepts
    /// any value, such as a PageSize of 0.
    /// </summary>
    [Range(0, MaxPageIndex, ParseLimitsInInvariantCulture = true)]
    public int PageIndex { get; init; }

    [Range(1, MaxPageSize, ParseLimitsInInvariantCulture = true)]
    public int PageSize { get; init; }

    public void Deconstruct(out int PageIndex, out int PageSize)
    {
        PageIndex = this.PageIndex;
        PageSize = this.PageSize;
    }
}
