/*
 * Serializes paged results as a JSON object with Items, PageIndex, PageSize and an optional
 * TotalItemCount. The factory claims both the IPagedEnumerable interface and the private
 * implementation type, then uses reflection to build one generic converter per item type. That
 * converter caches policy-converted names, the item converter and a name comparer when it is
 * built, so each instance is tied to the options it came from. Reading rebuilds the result through
 * PagedEnumerable.Create, and writing emits the same shape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using Dalnonix.Cms.Json;

namespace Dalnonix.Cms.Preview1.Json;

public class PagedEnumerableConverterFactory : JsonConverterFactory
{
    public override bool CanConvert(Type typeToConvert)
    {
        if (!typeToConvert.IsGenericType)
        {
            return false;
        }

        var typeDefinition = typeToConvert.GetGenericTypeDefinition();
        // Only these two open generic types match; any other class implementing IPagedEnumerable
        // is not handled here.
        return typeDefinition == PagedEnumerable.ConcreteTypeDefinition || typeDefinition == typeof(IPagedEnumerable<>);
    }

    public override JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions options)
    {
        // Both matched types have exactly one generic argument, the item type, so index 0 is
        // always it.
        var itemType = typeToConvert.GetGenericArguments()[0];
        // The private nested converter is closed over the item type and created through its public
        // constructor taking the options.
        return (JsonConverter)Activator.CreateInstance(
            typeof(PagedEnumerableConverter<>).MakeGenericType(itemType),
            bindingAttr: System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public,
            binder: null,
            args: new object[] { options },
            culture: null)!;
    }

    class PagedEnumerableConverter<T> : JsonConverter<IPagedEnumerable<T>>
    {
        private const string ItemsName = "Items";
        private const string PageIndexName = "PageIndex";
        private const string PageSizeName = "PageSize";
        private const string TotalItemCountName = "TotalItemCount";

        public PagedEnumerableConverter(JsonSerializerOptions options)
        {
            // Names pass through the naming policy and are encoded once for writing and matched
            // while reading; without a policy the constant name is used.
            _itemsName = JsonEncodedText.Encode(options.PropertyNamingPolicy?.ConvertName(ItemsName) ?? ItemsName);
            _pageIndexName = JsonEncodedText.Encode(options.PropertyNamingPolicy?.ConvertName(PageIndexName) ?? PageIndexName);
            _pageSizeName = JsonEncodedText.Encode(options.PropertyNamingPolicy?.ConvertName(PageSizeName) ?? PageSizeName);
            _totalItemCountName = JsonEncodedText.Encode(options.PropertyNamingPolicy?.ConvertName(TotalItemCountName) ?? TotalItemCountName);
            _itemConverter = (JsonConverter<T>)options.GetConverter(typeof(T));
            // Chosen from PropertyNameCaseInsensitive and used to match names while reading.
            _propertyNameComparer = options.PropertyNameCaseInsensitive
                ? StringComparer.OrdinalIgnoreCase
                : StringComparer.Ordinal;
        }

        public override IPagedEnumerable<T> Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            List<T>? items = null;
            // Defaults for absent properties: page 0, size 100 and an unknown total of -1; missing
            // items become an empty sequence.
            var pageIndex = 0;
            var pageSize = PagedEnumerable.DefaultPageSize;
            var totalItemCount = PagedEnumerable.UnknownTotalItemCount;

            while (reader.Read() && reader.TokenType != JsonTokenType.EndObject)
            {
                // GetPropertyName leaves the reader on the value, so each branch reads the value
                // token directly.
                var propertyName = reader.GetPropertyName();

                if (_propertyNameComparer.Equals(propertyName, _itemsName.Value))
                {
                    // Elements are read with the cached item converter instead of a lookup per
                    // element.
                    items = reader.GetArray(options, _itemConverter);
                }
                else if (_propertyNameComparer.Equals(propertyName, _pageIndexName.Value))
                {
                    pageIndex = reader.GetInt32();
                }
                else if (_propertyNameComparer.Equals(propertyName, _pageSizeName.Value))
                {
                    pageSize = reader.GetInt32();
                }
                else if (_propertyNameComparer.Equals(propertyName, _totalItemCountName.Value))
                {
                    totalItemCount = reader.GetInt32();
                }
                else
                {
                    // Skips the whole value of an unknown member, nested objects and arrays included.
                    reader.Skip();
                }
            }

            // Example: {"Items":[1,2],"PageIndex":3} yields two items on page 3 with size 100 and
            // an unknown total.
            return (items ?? Enumerable.Empty<T>()).Create(pageIndex, pageSize, totalItemCount);
        }

        public override void Write(Utf8JsonWriter writer, IPagedEnumerable<T> value, JsonSerializerOptions options)
        {
            writer.WriteStartObject();

            writer.WritePropertyName(_itemsName);
            writer.WriteStartArray();

            var itemWriter = GetItemWriter(_itemConverter);

            foreach (T item in value.Items)
            {
                itemWriter(writer, item, options);
            }

            writer.WriteEndArray();

            writer.WriteNumber(_pageIndexName, value.PageIndex);
            writer.WriteNumber(_pageSizeName, value.PageSize);

            // Omitting the unknown total keeps -1 out of the output, and reading a missing total
            // restores -1 anyway.
            if (value.TotalItemCount != PagedEnumerable.UnknownTotalItemCount)
            {
                writer.WriteNumber(_totalItemCountName, value.TotalItemCount);
            }

            writer.WriteEndObject();

            Action<Utf8JsonWriter, T, JsonSerializerOptions> GetItemWriter(JsonConverter<T> itemConverter)
            {
                // When T is an interface extending other interfaces, each non-null item is
                // serialized by its runtime type so properties beyond T appear; otherwise the item
                // converter writes it.
                if (typeof(T).IsInterface)
                {
                    // T is an interface type.
                    if (typeof(T).GetInterfaces().Length > 0)
                    {
                        // T inherits other interfaces, serialize each item by its runtime type.
                        return static (writer, item, options) =>
                        {
                            if (item is null)
                            {
                                // Write null for a null item.
                                writer.WriteNullValue();
                            }
                            else
                            {
                                // Serialize the item as its runtime type.
                                JsonSerializer.Serialize(writer, item, item.GetType(), options);
                            }
                        };
                    }
                }

                return itemConverter.Write;
            }
        }

        private readonly JsonEncodedText _itemsName;
        private readonly JsonEncodedText _pageIndexName;
        private readonly JsonEncodedText _pageSizeName;
        private readonly JsonEncodedText _totalItemCountName;
        private readonly JsonConverter<T> _itemConverter;
        private readonly StringComparer _propertyNameComparer;
    }
}
