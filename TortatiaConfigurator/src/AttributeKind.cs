using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Tortatia.Configurator
{
  /// <summary>
  /// Type of a generic's attribute: how it is stored in Inputs, rendered in the SKU and
  /// descriptions, parsed back from a SKU and enumerated by the round-trip check.
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum AttributeKind
  {
    /// <summary>Free text (string).</summary>
    Text,
    /// <summary>Yes / no (bool), rendered in the SKU by SkuTokenTrue / SkuTokenFalse.</summary>
    Bool,
    /// <summary>Whole number (int), rendered with Format.</summary>
    Integer,
    /// <summary>Dimension (float), rendered with Format.</summary>
    Measure,
    /// <summary>One code of EnumValues (string).</summary>
    Enum
  }
}
