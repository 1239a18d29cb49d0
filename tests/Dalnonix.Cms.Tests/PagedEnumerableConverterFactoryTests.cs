/*
 * Exercises the JSON converter factory for paged enumerables. It writes Items, PageIndex, PageSize
 * and TotalItemCount, and it follows the options' naming policy. Items are written by their
 * runtime type. On reading, unknown members are skipped, missing members take default values, and
 * malformed items raise JsonException.
 */
using System.Text.Json;
using Dalnonix.Cms.Preview1;
using Dalnonix.Cms.Preview1.Json;
using Xunit;

namespace Dalnonix.Cms.Tests;

public class PagedEnumerableConverterFactoryTests
{
    public interface INamed { string Name { get; } }

    public interface IArticle : INamed { }

    public record Article(string Name, int Views) : IArticle;

    /// <summary>
    /// General defaults are the default here, which gives PascalCase names and case-sensitive
    /// matching.
    /// </summary>
    private static JsonSerializerOptions Options(JsonSerializerDefaults defaults = JsonSerializerDefaults.General) =>
        new(defaults) { Converters = { new PagedEnumerableConverterFactory() } };

    [Fact]
    public void Serializes_the_paged_shape_declared_or_as_object()
    {
        var page = new[] { 1, 2 }.Create(pageIndex: 1, pageSize: 2, totalItemCount: 5);

        // Members are written in a fixed order: Items, PageIndex, PageSize, TotalItemCount.
        Assert.Equal("""{"Items":[1,2],"PageIndex":1,"PageSize":2,"TotalItemCount":5}""", JsonSerializer.Serialize(page, Options()));
        // Serialized as object, the converter still applies. With no total given, Create uses page
        // 0 and size 100 and leaves TotalItemCount out of the JSON.
        Assert.Equal("""{"Items":[1,2],"PageIndex":0,"PageSize":100}""", JsonSerializer.Serialize<object>(new[] { 1, 2 }.Create(), Options()));
    }

    [Fact]
    public void Web_defaults_write_camelCase_and_read_it_back_into_records()
    {
        var options = Options(JsonSerializerDefaults.Web);
        var page = new[] { new Article("a", 3) }.Create(pageIndex: 0, pageSize: 10, totalItemCount: 1);

        var json = JsonSerializer.Serialize(page, options);
        var read = JsonSerializer.Deserialize<IPagedEnumerable<Article>>(json, options)!;

        Assert.Equal("""{"items":[{"name":"a","views":3}],"pageIndex":0,"pageSize":10,"totalItemCount":1}""", json);
        Assert.Equal(page.Items, read.Items);
        Assert.Equal((0, 10, 1), (read.PageIndex, read.PageSize, read.TotalItemCount));
    }

    [Fact]
    public void Items_declared_as_a_derived_interface_are_written_by_runtime_type()
    {
        IPagedEnumerable<IArticle> page = new IArticle[] { new Article("a", 3) }.Create();

        // Views is written even though neither declared interface has it, because items are
        // serialized by their runtime type.
        Assert.Equal("""{"Items":[{"Name":"a","Views":3}],"PageIndex":0,"PageSize":100}""", JsonSerializer.Serialize(page, Options()));
    }

    [Fact]
    public void A_camelCase_policy_with_case_sensitive_names_reads_back_what_it_writes()
    {
        // Names are matched by case here, so reading works only if it uses the same camelCase
        // names the writer used.
        var options = new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase, Converters = { new PagedEnumerableConverterFactory() } };

        var read = JsonSerializer.Deserialize<IPagedEnumerable<int>>(JsonSerializer.Serialize(new[] { 1, 2 }.Create(1, 2, 5), options), options)!;

        Assert.Equal(new[] { 1, 2 }, read);
        Assert.Equal((1, 2, 5), (read.PageIndex, read.PageSize, read.TotalItemCount));
    }

    [Fact]
    public void Unknown_members_with_object_or_array_values_are_skipped()
    {
        // Meta and Links are skipped whole, so their nested PageIndex 9 and PageSize 7 are
        // ignored. PageIndex comes out as 2, and PageSize keeps its default of 100.
        var read = JsonSerializer.Deserialize<IPagedEnumerable<int>>("""{"Meta":{"PageIndex":9,"Tags":[1]},"Links":[{"PageSize":7}],"Items":[1],"PageIndex":2}""", Options())!;

        Assert.Equal(new[] { 1 }, read);
        Assert.Equal((2, 100), (read.PageIndex, read.PageSize));
    }

    [Fact]
    public void Absent_members_read_as_defaults()
    {
        var read = JsonSerializer.Deserialize<IPagedEnumerable<int>>("{}", Options())!;

        Assert.Empty(read);
        // Missing members read as page 0, size 100 and the unknown total of -1.
        Assert.Equal((0, 100, -1), (read.PageIndex, read.PageSize, read.TotalItemCount));
    }

    [Theory]
    [InlineData("""{"Items":[1,null]}""")]
    [InlineData("""{"Items":1}""")]
    public void Malformed_items_throw_JsonException(string json)
    {
        Assert.Throws<JsonException>(() => JsonSerializer.Deserialize<IPagedEnumerable<int?>>(json, Options()));
    }
}
