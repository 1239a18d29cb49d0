/*
 * Attribute that records a property's read-only state for OpenAPI metadata; the public ReadOnly
 * setter feeds the nullable IsReadOnly, which stays null when the attribute never sets it.
 */
using System;

namespace Dalnonix.Cms.OpenApi;

/// <summary>
/// Use this attribute to provide metadata about an model for OpenAPI documentation generation.
/// </summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
internal class OpenApiMetadataAttribute : Attribute
{
    /// <summary>
    /// Sets a value indicating whether the property is read-only.
    /// </summary>
    /// <value>
    /// A boolean value indicating whether the property is read-only.
    /// </value>
    /// <remarks>
    /// Reading this property is not supported. To read the value, use the <see cref="IsReadOnly"/>
    /// property instead.
    /// </remarks>
    public bool ReadOnly
    {
        // Attribute named arguments cannot be nullable, so a plain bool is settable in attribute
        // syntax while reads go through IsReadOnly.
        get => throw new InvalidOperationException($"Use {nameof(IsReadOnly)} instead.");
        set => IsReadOnly = value;
    }

    /// <summary>
    /// Gets a value indicating whether the property is read-only.
    /// </summary>
    /// <returns>
    /// <c>true</c> if the property is read-only; <c>false</c> if the property is read-write; <c>null</c> otherwise.
    /// </returns>
    internal bool? IsReadOnly { get; private set; }
}
