/*
 * Maps member names to their error messages with case-insensitive keys, forwarding the IDictionary
 * contract to a private Dictionary. The string-based Add overloads require a new key, while Append
 * creates or extends an entry, so several messages can be gathered per member. Members taking a
 * raw IEnumerable value are explicit interface implementations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Dalnonix.Cms.Preview1;

public class ModelErrorDictionary : IDictionary<string, IEnumerable<string>>
{
    private readonly Dictionary<string, IEnumerable<string>> _errors;

    public ModelErrorDictionary()
    {
        _errors = new Dictionary<string, IEnumerable<string>>(StringComparer.OrdinalIgnoreCase);
    }

    public ModelErrorDictionary(IDictionary<string, IEnumerable<string>> errors)
    {
        ArgumentNullException.ThrowIfNull(errors);
        // Copying into a case-insensitive dictionary throws ArgumentException when the source
        // holds keys differing only in case, such as "Name" and "name".
        _errors = new Dictionary<string, IEnumerable<string>>(errors, StringComparer.OrdinalIgnoreCase);
    }

    #region IDictionary<string, IEnumerable<string>> members

    public IEnumerable<string> this[string key]
    {
        // Reading a missing key throws KeyNotFoundException; use TryGetValue when absence is
        // expected.
        get => _errors[key];
        set => _errors[key] = value;
    }

    public ICollection<string> Keys => _errors.Keys;

    public int Count => _errors.Count;

    /// <summary>
    /// A single string binds to this overload rather than the params one, and a duplicate key
    /// throws ArgumentException.
    /// </summary>
    public void Add(string key, string error)
    {
        _errors.Add(key, new[] {error});
    }

    public void Add(string key, params string[] errors)
    {
        // A call such as Add("Name") with no messages would otherwise store an entry with no
        // messages.
        if (errors.Length == 0)
        {
            throw new ArgumentException("The errors argument must contain at least one error message.", nameof(errors));
        }

        _errors.Add(key, errors);
    }
    
    public void Append(string key, params string[] errors)
    {
        if (!_errors.TryAdd(key, errors))
        {
            // Example: existing ["a"] appended with "b", "c" becomes ["a", "b", "c"]; a missing
            // key just stores the given array, even an empty one.
            _errors[key] = _errors[key].Concat(errors).ToArray();
        }
    }

    public void Clear()
    {
        _errors.Clear();
    }

    public bool ContainsKey(string key)
    {
        return _errors.ContainsKey(key);
    }

    public bool Remove(string key)
    {
        return _errors.Remove(key);
    }

    public bool TryGetValue(string key, [MaybeNullWhen(false)] out IEnumerable<string> value)
    {
        return _errors.TryGetValue(key, out value);
    }

    #endregion

    #region ICollection<KeyValuePair<string, IEnumerable<string>>> members

    public IEnumerator<KeyValuePair<string, IEnumerable<string>>> GetEnumerator()
    {
        return _errors.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator() =>
        GetEnumerator();

    bool ICollection<KeyValuePair<string, IEnumerable<string>>>.IsReadOnly => false;

    ICollection<IEnumerable<string>> IDictionary<string, IEnumerable<string>>.Values => _errors.Values;

    /// <summary>
    /// Matches the key and compares the value by default equality, so an array value matches only
    /// the same instance.
    /// </summary>
    bool ICollection<KeyValuePair<string, IEnumerable<string>>>.Contains(KeyValuePair<string, IEnumerable<string>> item) =>
        ((ICollection<KeyValuePair<string, IEnumerable<string>>>)_errors).Contains(item);

    void ICollection<KeyValuePair<string, IEnumerable<string>>>.CopyTo(KeyValuePair<string, IEnumerable<string>>[] array, int arrayIndex) =>
        ((IDictionary<string, IEnumerable<string>>)_errors).CopyTo(array, arrayIndex);

    bool ICollection<KeyValuePair<string, IEnumerable<string>>>.Remove(KeyValuePair<string, IEnumerable<string>> item) =>
        ((ICollection<KeyValuePair<string, IEnumerable<string>>>)_errors).Remove(item);

    void ICollection<KeyValuePair<string, IEnumerable<string>>>.Add(KeyValuePair<string, IEnumerable<string>> item) =>
        _errors.Add(item.Key, item.Value);

    #endregion

    #region IDictionary members

    void IDictionary<string, IEnumerable<string>>.Add(string key, IEnumerable<string> value) => _errors.Add(key, value);

    #endregion
}
