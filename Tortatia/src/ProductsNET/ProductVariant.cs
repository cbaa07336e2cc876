using Tortatia.MoDesigner.Helpers;
using System.Collections.Generic;
using System.Linq;

namespace ProductsNET
{
  /// <summary>
  /// Defines a product variant.
  /// </summary>
  /// <remarks>
  /// <para>A product variant represents a real product.</para>
  /// </remarks>
  public class ProductVariant
  {
    /// <summary>
    /// Gets the product model.
    /// </summary>
    private readonly ProductTemplate ProductTemplate;

    /// <summary>
    /// Gets the field and values of product variant.
    /// </summary>
    private readonly Dictionary<string, string> Values = new Dictionary<string, string>();

    /// <summary>
    /// Create a new instance of variant product.
    /// </summary>
    /// <param name="productTemplate">Product model</param>
    /// <param name="values">Values separated by tabulations (or space) characters</param>
    public ProductVariant(ProductTemplate productTemplate, List<string> values)
    {
      // The template must be set before SetValues, which reads its field names.
      ProductTemplate = productTemplate;
      SetValues(values);
    }

    /// <summary>
    /// Duplicate this variant.
    /// </summary>
    /// <returns>Variant</returns>
    public ProductVariant Clone()
    {
      // Starts empty and copies every pair, including # fields. The template is shared, not
      // copied.
      var productVariant = new ProductVariant(ProductTemplate, new List<string>());
      foreach (string field in Values.Keys)
      {
        productVariant.SetValue(field, Values[field]);
      }
      return productVariant;
    }

    /// <summary>
    /// Create a new list of new lines that represents all real product in the product model.
    /// </summary>
    public Quote CreateQuote()
    {
      var quote = new Quote();
      // Each catalogue match builds its line from its own values, while colors and sizes come from
      // this variant.
      foreach (ProductVariant productVariantModel in ProductTemplate.Search(this))
      {
        quote.Lines.Add(productVariantModel.CreateQuoteLine(this));
      }
      if (quote.Lines.Count == 0)
      {
        // No match still yields one line, flagged as an error.
        quote.Lines.Add(CreateErrorQuoteLine());
      }
      return quote;
    }

    /// <summary>
    /// Compare two variants.
    /// </summary>
    /// <param name="obj">Variant</param>
    /// <returns>True if they are same</returns>
    public override bool Equals(object obj)
    {
      // Null or any object that is not a ProductVariant compares unequal.
      return EqualsProductVariant(obj as ProductVariant);
    }

    /// <summary>
    /// Create hashcode for list and table.
    /// </summary>
    /// <returns>Integer</returns>
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    /// <summary>
    /// Get value from a field.
    /// </summary>
    /// <param name="field">Field</param>
    /// <returns>Value</returns>
    public string GetValue(string field)
    {
      return GetValue(field, "");
    }

    /// <summary>
    /// Get value from a field. If value is empty returns default value.
    /// </summary>
    /// <param name="field">Field</param>
    /// <param name="defaultValue">Default value</param>
    /// <returns>Value</returns>
    public string GetValue(string field, string defaultValue)
    {
      if (Values.ContainsKey(field))
      {
        string value = Values[field];
        // Two double quotes stand for an empty value, since separators are collapsed and an empty
        // field cannot otherwise be written.
        if (value == "\"\"") { return ""; }
        return value;
      }
      // Only a missing field gives the default. A field present with an empty value returns that
      // empty value.
      return defaultValue;
    }

    /// <summary>
    /// Set value to a field.
    /// </summary>
    /// <param name="field">Field</param>
    /// <param name="value">Value</param>
    public void SetValue(string field, string value)
    {
      Values[field] = value;
    }

    /// <summary>
    /// Set value to a field.
    /// </summary>
    /// <param name="field">Field</param>
    /// <param name="value">Value</param>
    public void SetValue(string field, float value)
    {
      // Stored with a point so it compares equal to catalogue text, e.g. 2.5 stays 2.5 under a
      // comma culture.
      Values[field] = Filter.FromFloat(value);
    }

    /// <summary>
    /// Set value to a field.
    /// </summary>
    /// <param name="field">Field</param>
    /// <param name="value">Value</param>
    public void SetValue(string field, double value)
    {
      Values[field] = Filter.FromDouble(value);
    }

    /// <summary>
    /// Set value to a field.
    /// </summary>
    /// <param name="field">Field</param>
    /// <param name="value">Value</param>
    public void SetValue(string field, bool value)
    {
      // Stored as True or False, the spelling catalogue values need in order to match.
      Values[field] = Filter.FromBoolean(value);
    }

    /// <summary>
    /// Returns string representation of variant.
    /// </summary>
    /// <returns>String</returns>
    public override string ToString()
    {
      var field = new List<string>();
      foreach (string key in Values.Keys)
      {
        // Shown as field: value pairs joined by commas.
        field.Add(key + ": " + Values[key]);
      }
      return string.Join(", ", field.ToArray());
    }

    /// <summary>
    /// Create a quote line that represents an error.
    /// </summary>
    /// <returns>Quote line</returns>
    private QuoteLine CreateErrorQuoteLine()
    {
      var quoteLine = new QuoteLine();
      quoteLine.Count = 1;
      quoteLine.Error = true;
      quoteLine.Product = "ERROR";
      // The description lists every searched field and value, so the unmatched combination can be
      // seen.
      quoteLine.Description = ToString();
      return quoteLine;
    }

    /// <summary>
    /// Create a quote line that represents a real product.
    /// </summary>
    /// <param name="variant">Variant product model</param>
    /// <returns>Quote line</returns>
    private QuoteLine CreateQuoteLine(ProductVariant variant)
    {
      // Load values
      // Principal information
      string product = GetValue("Product", "");
      // Named placeholders become positional ones matching the Format arguments below: width 0,
      // height 1, depth 2. E.g. {Width:0} becomes {0:0}.
      product = product.Replace("{Width:", "{0:");
      product = product.Replace("{Height:", "{1:");
      product = product.Replace("{Depth:", "{2:");

      // Count comes from the catalogue entry. A missing field gives 0, but a non-numeric value
      // throws.
      int count = Filter.ToInteger(GetValue("Count", "0"));
      string lineType = GetValue("LineType", "");
      string install = GetValue("Install", "");
      // Color information
      // Example 1  : #Color
      // Example 1.1: {Color}
      // Example 2  : #Color2
      // Example 5  : #PanelColor
      string color = GetValue("#Color", "{Color}");
      // Without a #Color field the template {Color} is used, so the color is the searched
      // variant's #Color. Placeholders are filled from the searched variant, not this entry.
      color = color.Replace("{Color}", variant.GetValue("#Color", ""));
      color = color.Replace("{Color2}", variant.GetValue("#Color2", ""));
      color = color.Replace("{PanelColor}", variant.GetValue("#PanelColor", ""));

      // Build dimensions
      float width = Filter.ToFloat(variant.GetValue("Width", "0"));
      // Missing sizes count as 0. A * left by CreateProductVariant does not parse and throws.
      float height = Filter.ToFloat(variant.GetValue("Height", "0"));
      float depth = Filter.ToFloat(variant.GetValue("Depth", "0"));

      // Build quote line
      var quoteLine = new QuoteLine();
      quoteLine.Count = count;
      // Argument order must match the placeholder numbers set above.
      quoteLine.Product = ProductHelper.Format(product, width, height, depth);
      quoteLine.Install = install;
      quoteLine.LineType = lineType;
      quoteLine.Color = color;
      return quoteLine;
    }

    /// <summary>
    /// Compare two variants.
    /// </summary>
    /// <param name="productVariant">Variant</param>
    /// <returns>True if they are same</returns>
    private bool EqualsProductVariant(ProductVariant productVariant)
    {
      // Compare null object
      if (productVariant == null) { return false; }

      // Compare parameters count
      if (GetParameterCount() != productVariant.GetParameterCount()) { return false; }

      // Compare parameters values
      foreach (string field in ProductTemplate.Fields)
      {
        // Variants whose counts of non-# fields differ never match. Every template field must
        // exist in both variants, or the lookup throws.
        if (!EqualsProductVariantKey(productVariant, field)) { return false; }
      }
      return true;
    }

    /// <summary>
    /// Compare two variants. A key represents field and value.
    /// </summary>
    /// <param name="productVariant">Variant</param>
    /// <param name="key">Key (field and value)</param>
    /// <returns>True if same</returns>
    private bool EqualsProductVariantKey(ProductVariant productVariant, string key)
    {
      // Compare parameters name
      if (key.StartsWith("#")) { return true; }
      // # fields never affect matching. * on either side matches anything; otherwise the
      // comparison is exact and case-sensitive.
      if (Values[key] == "*") { return true; }
      if (productVariant.Values[key] == "*") { return true; }
      if (Values[key] == productVariant.Values[key]) { return true; }
      return false;
    }

    /// <summary>
    /// Gets the number of parameters (field).
    /// </summary>
    /// <remarks>The total of parameters is the number of parameters less parameters that represents a color.</remarks>
    /// <returns>Number of parameters</returns>
    private int GetParameterCount()
    {
      int total = 0;
      foreach (string key in Values.Keys)
      {
        // Uses the same # rule as the field comparison, so the count agrees with what Equals
        // checks.
        if (key.StartsWith("#")) { continue; }
        total += 1;
      }
      return total;
    }

    /// <summary>
    /// Set values from list of strings.
    /// </summary>
    /// <param name="values">List of strings</param>
    private void SetValues(List<string> values)
    {
      for (int i = 0; i < values.Count; i++)
      {
        // Values bind to fields by position. More values than fields throws; a repeated field name
        // keeps the last value.
        Values[ProductTemplate.Fields[i]] = values[i];
      }
    }
  }
}
