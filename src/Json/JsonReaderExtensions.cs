/*
 * Helpers over Utf8JsonReader for hand-written converters. GetPropertyName consumes a property
 * name and leaves the reader on that property's value. GetArray reads a whole JSON array through a
 * converter and stops on the closing EndArray token, so the caller's read loop continues from
 * there.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Json;

internal static class JsonReaderExtensions
{
    public static string GetPropertyName(this ref Utf8JsonReader reader)
    {
        if (reader.TokenType != JsonTokenType.PropertyName)
        {
            throw new JsonException($"Unexpected token encountered: {reader.TokenType}");
        }

        var propertyName = reader.GetString();

        // Advancing here puts the reader on the property's value token, so callers read the value
        // straight away without another Read call.
        if (!reader.Read())
        {
            throw new JsonException("Unexpected end of data");
        }

        return propertyName ?? string.Empty;
    }

    public static List<T> GetArray<T>(this ref Utf8JsonReader reader, JsonSerializerOptions options, JsonConverter<T>? valueConverter = null)
    {
        if (reader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException($"Expected start array token, but encountered: {reader.TokenType}.");
        }

        valueConverter ??= (JsonConverter<T>)options.GetConverter(typeof(T));
        var valueList = new List<T>();
        while (reader.Read() && reader.TokenType != JsonTokenType.EndArray)
        {
            // Null elements are dropped only when DefaultIgnoreCondition is WhenWritingNull; under
            // any other setting a JsonException is thrown.
            if (reader.TokenType == JsonTokenType.Null)
            {
                if (options.DefaultIgnoreCondition != JsonIgnoreCondition.WhenWritingNull)
                {
                    throw new JsonException($"Expected start array token, but encountered: {reader.TokenType}.");
                }

                continue;
            }
            
            valueList.Add(valueConverter.Read(ref reader, typeof(T), options));
        }

        return valueList;
    }
}
