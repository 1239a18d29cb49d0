/*
 * Checks the paging defaults of ListOptions and how its data-annotation ranges are enforced, using
 * a derived record and the standard validator with all properties checked.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Dalnonix.Cms.Preview1;
using Xunit;

namespace Dalnonix.Cms.Tests;

public class ListOptionsTests
{
    /// <summary>
    /// Tests use a derived record rather than ListOptions directly.
    /// </summary>
    private record ArticleListOptions : ListOptions;

    /// <summary>
    /// validateAllProperties is true so that range attributes are checked and not only required
    /// ones.
    /// </summary>
    private static bool IsValid(ListOptions options) =>
        Validator.TryValidateObject(options, new ValidationContext(options), new List<ValidationResult>(), validateAllProperties: true);

    [Fact]
    public void Defaults_to_the_first_page_of_100_and_validates()
    {
        var (pageIndex, pageSize) = new ArticleListOptions();

        Assert.Equal((0, 100), (pageIndex, pageSize));
        Assert.True(IsValid(new ArticleListOptions()));
    }

    [Fact]
    public void Validator_rejects_values_out_of_range()
    {
        Assert.False(IsValid(new ArticleListOptions { PageSize = 0 }));
        // A page index of 10,001 is over the allowed range.
        Assert.False(IsValid(new ArticleListOptions { PageIndex = 10_001 }));
    }
}
