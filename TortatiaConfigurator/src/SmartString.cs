using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Tortatia.Configurator
{
  /// <summary>
  /// Renders a SKU or description template. <c>{Key}</c> is replaced by the attribute's value
  /// (SKU: Bool tokens, Enum code, number in its Format; description: labels in the language);
  /// any other <c>{…}</c> is an expression evaluated on the inputs, its failure reported to
  /// <see cref="ExpressionDiagnostics"/>.
  /// </summary>
  public static class SmartString
  {
    internal static readonly Regex Placeholder = new Regex(@"\{([^{}]+)\}");

    /// <summary>
    /// <paramref name="lang"/> is null for a SKU, "en" or "fr" for a description. An attribute
    /// missing from the inputs renders its default value.
    /// </summary>
    public static string Render(string template, Inputs inputs, List<AttributeDef> attributes, string lang)
    {
      if (string.IsNullOrEmpty(template)) return "";
      return Placeholder.Replace(template, m =>
      {
        var key = m.Groups[1].Value.Trim();
        var attr = Find(attributes, key);
        if (attr == null) return Evaluate(key, inputs, lang);
        return RenderValue(attr, inputs.Has(key) ? inputs.Get(key) : SkuParser.DefaultOf(attr), lang);
      });
    }

    internal static AttributeDef Find(List<AttributeDef> attributes, string key)
    {
      return attributes?.FirstOrDefault(a => a.Key == key);
    }

    private static string RenderValue(AttributeDef attr, object value, string lang)
    {
      var inv = CultureInfo.InvariantCulture;
      switch (attr.Kind)
      {
        case AttributeKind.Bool:
          var on = value is bool b ? b : bool.TryParse(Convert.ToString(value, inv), out var parsed) && parsed;
          if (lang == null) return (on ? attr.SkuTokenTrue : attr.SkuTokenFalse) ?? "";
          return on ? Label(attr.LabelEn, attr.LabelFr, lang) ?? "" : "";

        case AttributeKind.Enum:
          var code = Convert.ToString(value, inv) ?? "";
          if (lang == null) return code;
          var def = attr.EnumValues?.FirstOrDefault(e => string.Equals(e.Code, code, StringComparison.OrdinalIgnoreCase));
          var label = def == null ? null : Label(def.LabelEn, def.LabelFr, lang);
          // A code without a label in the language is shown as is.
          return string.IsNullOrEmpty(label) ? code : label;

        case AttributeKind.Integer:
          return Convert.ToInt32(value ?? 0, inv).ToString(attr.Format, inv);

        case AttributeKind.Measure:
          return Convert.ToSingle(value ?? 0f, inv).ToString(attr.Format, inv);

        default:
          return Convert.ToString(value, inv) ?? "";
      }
    }

    private static string Label(string en, string fr, string lang)
    {
      return string.Equals(lang, "fr", StringComparison.OrdinalIgnoreCase) ? fr : en;
    }

    private static string Evaluate(string expression, Inputs inputs, string lang)
    {
      try
      {
        return RuleEvaluator.NewEngine(inputs).Evaluate(expression).ToString();
      }
      catch (Exception ex)
      {
        ExpressionDiagnostics.Report(lang == null ? "SKU" : "Description " + lang.ToUpperInvariant(), expression, ex);
        return "";
      }
    }
  }
}
