/*
 * Runs each public piece of the paging and CMS library once and prints one numbered line per step.
 * A page of names is projected and checked, then sent through JSON with the converter factory and
 * read back. Model errors and an outdated-resource check are raised and caught. List options are
 * deconstructed and validated, and two CMS errors are thrown through their shared base type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using Dalnonix.Cms.Preview1;
using Dalnonix.Cms.Preview1.Json;

// 1. Page a result set.
var page = new[] { "intro", "news", "contact" }.Create(pageIndex: 0, pageSize: 10, totalItemCount: 3);
// Select keeps the page's index, size and total, so the projection still reports page 0, size 10,
// total 3.
var titles = page.Select(name => name.ToUpperInvariant());
// The page is a single page here because it is the first page and its size of 10 covers the known
// total of 3.
Console.WriteLine($"1. {string.Join(", ", titles)}; page {titles.PageIndex}, size {titles.PageSize}, total {titles.TotalItemCount}, single page: {titles.IsSinglePage()}");

// 2. Paged results as JSON.
var options = new JsonSerializerOptions(JsonSerializerDefaults.Web) { Converters = { new PagedEnumerableConverterFactory() } };
// Web defaults make the converter write camelCase member names.
var json = JsonSerializer.Serialize(page, options);
// The target is the interface type, which the converter factory handles.
var read = JsonSerializer.Deserialize<IPagedEnumerable<string>>(json, options)!;
Console.WriteLine($"2. {json} -> read back: {string.Join(", ", read)}, total {read.TotalItemCount}");

// 3. Model errors.
var errors = new ModelErrorDictionary { { "Title", "is required" } };
// Append adds to the entry stored as "Title" because keys ignore case, so "TITLE" below returns
// both messages.
errors.Append("title", "must be unique");
try
{
    // InvalidModelException derives from ArgumentException, so the filtered catch below can take
    // it.
    throw new InvalidModelException("Slug is invalid", "Slug") { Model = page };
}
catch (ArgumentException e) when (e is InvalidModelException invalid)
{
    Console.WriteLine($"3. Title: {string.Join("; ", errors["TITLE"])}; slug: {string.Join("; ", invalid.Errors["slug"])}");
}

// 4. Outdated-resource check.
var stored = new DateTimeOffset(2026, 1, 1, 12, 0, 0, 450, TimeSpan.Zero);
// The incoming time is 12:00:00.000 and the stored time is 12:00:00.450, so this call does not
// throw.
OutdatedResourceException.ThrowIfOutdated(stored.AddMilliseconds(-450), stored);
try
{
    OutdatedResourceException.ThrowIfOutdated(stored.AddMinutes(-5), stored);
}
catch (OutdatedResourceException e)
{
    Console.WriteLine($"4. Without milliseconds: accepted; five minutes old: {e.Message}");
}

// 5. List-query options.
var listOptions = new PageListOptions { PageSize = 0 };
// The options deconstruct into page index and page size.
var (pageIndex, pageSize) = listOptions;
var results = new List<ValidationResult>();
// A page size of 0 is out of range, so this returns false and fills results.
var valid = Validator.TryValidateObject(listOptions, new ValidationContext(listOptions), results, validateAllProperties: true);
Console.WriteLine($"5. Page {pageIndex}, size {pageSize}, valid: {valid} ({string.Join("; ", results)})");

// 6. CMS errors.
foreach (var error in new InvalidOperationException[] { new ResourceNotFoundException("No page 'about'."), new ConflictingDependencyException("Page 'news' is linked.") })
{
    try
    {
        // Both errors derive from InvalidOperationException, which the catch below relies on.
        throw error;
    }
    catch (InvalidOperationException e)
    {
        Console.WriteLine($"6. {e.GetType().Name}: {e.Message}");
    }
}

/// <summary>
/// In a file with top-level statements, any type declarations must come after those statements.
/// </summary>
record PageListOptions : ListOptions;
