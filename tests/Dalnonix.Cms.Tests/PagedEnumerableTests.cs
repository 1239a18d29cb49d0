/*
 * Covers the PagedEnumerable factories and the IsSinglePage rule. Create, Select, Single and Empty
 * keep their items and paging numbers. IsSinglePage holds only for page 0 whose size is at least a
 * known total.
 */
using System.Linq;
using Dalnonix.Cms.Preview1;
using Xunit;

namespace Dalnonix.Cms.Tests;

public class PagedEnumerableTests
{
    [Fact]
    public void Factories_keep_items_and_paging_numbers()
    {
        var page = new[] { 1, 2, 3 }.Create(pageIndex: 2, pageSize: 3, totalItemCount: 9);
        var projected = page.Select(i => i * 10);
        // Single gives page 0, size 100 and a total of 1.
        var single = PagedEnumerable.Single("a");
        var empty = PagedEnumerable.Empty<int>();

        Assert.Equal(new[] { 1, 2, 3 }, page);
        Assert.Equal(new[] { 10, 20, 30 }, projected);
        Assert.Equal((2, 3, 9), (projected.PageIndex, projected.PageSize, projected.TotalItemCount));
        Assert.Equal(new[] { "a" }, single);
        Assert.Equal((0, 100, 1), (single.PageIndex, single.PageSize, single.TotalItemCount));
        Assert.Empty(empty);
        // An empty page counts as a single page.
        Assert.True(empty.IsSinglePage());
    }

    [Theory]
    [InlineData(0, 100, 37, true)]
    [InlineData(1, 100, 37, false)]
    [InlineData(0, 100, 150, false)]
    [InlineData(0, 100, PagedEnumerable.UnknownTotalItemCount, false)]
    public void IsSinglePage_is_true_only_for_a_first_page_covering_a_known_total(int pageIndex, int pageSize, int total, bool expected)
    {
        IPagedEnumerable<int> page = Enumerable.Range(0, 3).Create(pageIndex, pageSize, total);

        Assert.Equal(expected, page.IsSinglePage());
    }
}
