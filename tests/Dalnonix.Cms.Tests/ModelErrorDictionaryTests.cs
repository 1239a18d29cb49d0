/*
 * Pins down ModelErrorDictionary: it keeps lists of messages under member names that ignore case.
 * Add rejects a call with no messages and rejects a key that is already present. Append extends an
 * entry or creates one. The copying constructor rejects source keys that differ only in case.
 * InvalidModelException stores its message under the named member.
 */
using System;
using System.Collections.Generic;
using Dalnonix.Cms.Preview1;
using Xunit;

namespace Dalnonix.Cms.Tests;

public class ModelErrorDictionaryTests
{
    [Fact]
    public void Collects_messages_under_case_insensitive_keys()
    {
        // The collection initializer calls Add, which takes one or more messages per key.
        var errors = new ModelErrorDictionary { { "Name", "required" }, { "Age", "too low", "not a number" } };
        // Append finds the entry "Name" even though the case differs, and adds to it.
        errors.Append("name", "too long");
        // Append also creates an entry when the key is absent.
        errors.Append("Email", "invalid");

        Assert.Equal(new[] { "required", "too long" }, errors["NAME"]);
        Assert.Equal(new[] { "too low", "not a number" }, errors["age"]);
        Assert.Equal(new[] { "invalid" }, errors["email"]);
    }

    [Fact]
    public void Add_rejects_no_message_and_a_key_already_there()
    {
        var errors = new ModelErrorDictionary { { "Name", "required" } };

        // A key with no messages is rejected.
        Assert.Throws<ArgumentException>(() => errors.Add("Age"));
        // "name" clashes with "Name" because keys ignore case.
        Assert.Throws<ArgumentException>(() => errors.Add("name", "again"));
    }

    [Fact]
    public void Copying_constructor_keeps_entries_and_rejects_keys_differing_in_case()
    {
        var copy = new ModelErrorDictionary(new Dictionary<string, IEnumerable<string>> { ["Name"] = new[] { "required" } });
        var clashing = new Dictionary<string, IEnumerable<string>> { ["Name"] = new[] { "a" }, ["name"] = new[] { "b" } };

        Assert.Equal(new[] { "required" }, copy["name"]);
        // These two source keys collide once case is ignored, so the copy throws.
        Assert.Throws<ArgumentException>(() => new ModelErrorDictionary(clashing));
    }

    [Fact]
    public void InvalidModelException_carries_the_message_under_the_member()
    {
        var model = new object();

        var invalid = new InvalidModelException("Name is required", "Name") { Model = model };

        Assert.IsAssignableFrom<ArgumentException>(invalid);
        Assert.Equal(new[] { "Name is required" }, invalid.Errors["name"]);
        Assert.Same(model, invalid.Model);
    }
}
