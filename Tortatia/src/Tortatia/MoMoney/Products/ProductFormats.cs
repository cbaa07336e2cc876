/*
 * Compares two product codes by matching each against a list of Generic patterns and reporting
 * which extracted parameters differ. The constructor expands each format and extension pair the
 * same way MoProduct.InitializeProducts expands rows, and Add drops any format that
 * Generic.FromFormat rejects. Compare turns the differences into a ProductCodeChange holding
 * ProductParamChange items.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Serilog;

namespace Tortatia.MoMoney.Products
{
    public sealed class ProductFormats
    {
        public static readonly string[] Dimensions = { "H", "L", "P" };
        private readonly List<Generic> Generics = new List<Generic>();

        public ProductFormats(IEnumerable<(string Format, string ExtensionFormat)> formats)
        {
            foreach (var (format, extension) in formats)
            {
                Add(format, extension);
                // Variants follow the base entry, so Find, which takes the first match, tries the
                // base entry first.
                if (!string.IsNullOrEmpty(extension))
                {
                    Add(format, "{X:00}");
                    Add(format, "{X:000}");
                    Add(format, "{X:IndexXX}");
                }
            }
        }

        public int Count => Generics.Count;

        public ProductCodeChange Compare(string before, string after)
        {
            var beforeGeneric = Find(before);
            var afterGeneric = Find(after);
            // Null means no comparison: a code matched no entry, or the two matched different
            // formats. Codes matched through different extension variants of one format are still
            // compared.
            if (beforeGeneric == null || afterGeneric == null || beforeGeneric.Format != afterGeneric.Format) return null;

            var beforeParams = beforeGeneric.ExtractParams(before);
            var afterParams = afterGeneric.ExtractParams(after);
            var changes = new List<ProductParamChange>();
            // A key present on one side only counts too: TryGetValue leaves the missing value
            // null, its text becomes "", and any text difference is recorded.
            foreach (var key in beforeParams.Keys.Union(afterParams.Keys))
            {
                beforeParams.TryGetValue(key, out var beforeValue);
                afterParams.TryGetValue(key, out var afterValue);
                var beforeText = beforeValue?.Text ?? "";
                var afterText = afterValue?.Text ?? "";
                if (beforeText != afterText)
                {
                    changes.Add(new ProductParamChange(key, beforeText, afterText, Number(beforeValue), Number(afterValue)));
                }
            }

            return new ProductCodeChange(beforeGeneric.Format, changes);
        }

        private Generic Find(string product)
        {
            return Generics.FirstOrDefault(x => x.Match(product));
        }

        /// <summary>
        /// An exception from FromFormat is logged and the format skipped, so Count covers only the
        /// entries that were built.
        /// </summary>
        private void Add(string format, string extensionFormat)
        {
            try
            {
                Generics.Add(Generic.FromFormat(format, extensionFormat));
            }
            catch (Exception ex)
            {
                Log.Warning("Format `" + format + "` ignoré : " + ex.Message);
            }
        }

        /// <summary>
        /// Null unless the value exists and holds a float, so string parameters give null rather
        /// than the 0 floatValue returns.
        /// </summary>
        private static float? Number(GenericValue value)
        {
            return value != null && value.Value.isFloat() ? value.Value.floatValue : (float?)null;
        }
    }

    public sealed class ProductCodeChange
    {
        public ProductCodeChange(string format, IReadOnlyList<ProductParamChange> changes)
        {
            Format = format;
            Changes = changes;
        }

        public string Format { get; }
        public IReadOnlyList<ProductParamChange> Changes { get; }
        /// <summary>
        /// True when any change is on "H", "L" or "P"; a change only to "E" leaves it false.
        /// </summary>
        public bool Dimensions => Changes.Any(x => ProductFormats.Dimensions.Contains(x.Key));
    }

    public sealed class ProductParamChange
    {
        public ProductParamChange(string key, string before, string after, float? beforeValue, float? afterValue)
        {
            Key = key;
            Before = before;
            After = after;
            BeforeValue = beforeValue;
            AfterValue = afterValue;
        }

        public string Key { get; }
        public string Before { get; }
        public string After { get; }
        public float? BeforeValue { get; }
        public float? AfterValue { get; }
    }
}
