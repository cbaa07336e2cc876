using System.Collections.Generic;

namespace Tortatia.Configurator
{
  /// <summary>
  /// One configurable option of a generic; Key is the name used in Inputs and in expressions.
  /// </summary>
  public class AttributeDef
  {
    public string Key { get; set; }
    public AttributeKind Kind { get; set; }
    public string LabelEn { get; set; }
    public string LabelFr { get; set; }
    public string Format { get; set; }
    public string DefaultValue { get; set; }

    // For Enum
    public List<EnumValueDef> EnumValues { get; set; } = new List<EnumValueDef>();

    // SKU rendering

    /// <summary>Literal token emitted when the attribute is true (Bool).</summary>
    public string SkuTokenTrue { get; set; }

    /// <summary>Literal token emitted when the attribute is false (Bool).</summary>
    public string SkuTokenFalse { get; set; }

    public int SkuOrder { get; set; }

    /// <summary>If true, the attribute affects SKU rendering.</summary>
    public bool AffectsSku { get; set; } = false;
  }

  /// <summary>
  /// Code is the value stored in Inputs and enumerated by the round-trip check.
  /// </summary>
  public class EnumValueDef
  {
    public string Code { get; set; }
    public string LabelEn { get; set; }
    public string LabelFr { get; set; }
  }
}
