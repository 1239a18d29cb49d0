/*
 * Factory methods build the one private IPagedEnumerable implementation, which stores items and
 * paging numbers as given without validating them. Create wraps any sequence, Single wraps one
 * item with a total of 1, and Select projects items while keeping the paging numbers. Empty
 * returns a shared instance per element type. ConcreteTypeDefinition exposes the open
 * implementation type so the JSON converter factory can recognize it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Dalnonix.Cms.Preview1;

public static class PagedEnumerable
{
    public const int DefaultPageSize = 100;
    /// <summary>
    /// Marks an unknown total; IsSinglePage treats it as not a single page, and the JSON writer
    /// omits it.
    /// </summary>
    public const int UnknownTotalItemCount = -1;

    public static IPagedEnumerable<TElement> Empty<TElement>() => EmptyPagedEnumerable<TElement>.Instance;

    public static IPagedEnumerable<TElement> Create<TElement>(
        this IEnumerable<TElement> items,
        int pageIndex = 0,
        int pageSize = DefaultPageSize,
        int totalItemCount = UnknownTotalItemCount)
    {
        ArgumentNullException.ThrowIfNull(items);

        return new PagedEnumerableImplementation<TElement>(items, pageIndex, pageSize, totalItemCount);
    }

    public static IPagedEnumerable<TElement> Single<TElement>(
        TElement item,
        int pageIndex = 0,
        int pageSize = DefaultPageSize)
    {
        ArgumentNullException.ThrowIfNull(item);

        return new PagedEnumerableImplementation<TElement>(new[] { item }, pageIndex, pageSize, totalItemCount: 1);
    }

    public static IPagedEnumerable<TResult> Select<TSource, TResult>(
        this IPagedEnumerable<TSource> source,
        Func<TSource, TResult> selector)
    {
        ArgumentNullException.ThrowIfNull(source);
        ArgumentNullException.ThrowIfNull(selector);

        // The projection is deferred: selector runs each time the result is enumerated, not here.
        return new PagedEnumerableImplementation<TResult>(
            source.Items.Select(selector),
            source.PageIndex,
            source.PageSize,
            source.TotalItemCount);
    }

    private class EmptyPagedEnumerable<TElement>
    {
        /// <summary>
        /// The nested generic class gives one lazily created shared value per TElement; its page
        /// size of 0 and total of 0 make IsSinglePage return true.
        /// </summary>
        public static readonly IPagedEnumerable<TElement> Instance = new PagedEnumerableImplementation<TElement>(Enumerable.Empty<TElement>(), pageIndex: 0, pageSize: 0, totalItemCount: 0);
    }

    private class PagedEnumerableImplementation<T> : IPagedEnumerable<T>
    {
        public PagedEnumerableImplementation(
            IEnumerable<T> items,
            int pageIndex,
            int pageSize,
            int totalItemCount)
        {
            Items = items;
            PageIndex = pageIndex;
            PageSize = pageSize;
            TotalItemCount = totalItemCount;
        }

        public IEnumerable<T> Items { get; }
        public int PageIndex { get; }
        public int PageSize { get; }
        public int TotalItemCount { get; }

        public IEnumerator<T> GetEnumerator() => Items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    internal static readonly Type ConcreteTypeDefinition = typeof(PagedEnumerableImplementation<>);
}
