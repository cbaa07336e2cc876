using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Tortatia.Configurator
{
  /// <summary>
  /// Reads a SKU back into Inputs through the template that <see cref="SmartString"/> renders
  /// it from. Case is ignored; an Enum or Bool token that the attribute does not declare makes the
  /// parse fail. Attributes absent from the template take their default value.
  /// </summary>
  public static class SkuParser
  {
    public static bool TryParse(string sku, string template, List<AttributeDef> attributes, out Inputs inputs)
    {
      inputs = null;
      if (string.IsNullOrEmpty(sku) || string.IsNullOrEmpty(template)) return false;
      attributes = attributes ?? new List<AttributeDef>();

      // One regex group for each attribute of the template; a repeated attribute must repeat its
      // value, and an expression matches any text that is not read back.
      var pattern = new StringBuilder("^");
      var groups = new Dictionary<string, int>();
      int last = 0;
      foreach (Match m in SmartString.Placeholder.Matches(template))
      {
        pattern.Append(Regex.Escape(template.Substring(last, m.Index - last)));
        last = m.Index + m.Length;
        var key = m.Groups[1].Value.Trim();
        var attr = SmartString.Find(attributes, key);
        if (attr == null) pattern.Append("(?:.*?)");
        else if (groups.TryGetValue(key, out var seen)) pattern.Append(@"\k<" + seen + ">");
        else
        {
          groups[key] = groups.Count + 1;
          pattern.Append("(").Append(ValuePattern(attr)).Append(")");
        }
      }
      pattern.Append(Regex.Escape(template.Substring(last))).Append("$");

      var match = Regex.Match(sku, pattern.ToString(), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
      if (!match.Success) return false;

      var result = new Inputs();
      foreach (var attr in attributes)
      {
        if (!groups.TryGetValue(attr.Key, out var g))
        {
          Set(result, attr.Key, DefaultOf(attr));
          continue;
        }
        var value = ParseValue(attr, match.Groups[g].Value);
        if (value == null) return false;
        Set(result, attr.Key, value);
      }
      inputs = result;
      return true;
    }

    private static string ValuePattern(AttributeDef attr)
    {
      switch (attr.Kind)
      {
        case AttributeKind.Bool:
          return Alternatives(new[] { attr.SkuTokenTrue, attr.SkuTokenFalse });
        case AttributeKind.Enum:
          return Alternatives(EnumCodes(attr));
        case AttributeKind.Integer:
          return @"[-+]?\d+";
        case AttributeKind.Measure:
          return @"[-+]?\d+(?:\.\d+)?";
        default:
          return ".*?";
      }
    }

    // Longest first, so that a token that starts another one does not cut it short.
    private static string Alternatives(IEnumerable<string> tokens)
    {
      return "(?:" + string.Join("|", tokens.Select(t => t ?? "").OrderByDescending(t => t.Length).Select(Regex.Escape)) + ")";
    }

    private static IEnumerable<string> EnumCodes(AttributeDef attr)
    {
      if (attr.EnumValues == null || attr.EnumValues.Count == 0) return new[] { attr.DefaultValue ?? "" };
      return attr.EnumValues.Select(e => e.Code ?? "");
    }

    /// <summary>Typed value of a SKU token, or null when it does not convert.</summary>
    private static object ParseValue(AttributeDef attr, string text)
    {
      var inv = CultureInfo.InvariantCulture;
      switch (attr.Kind)
      {
        case AttributeKind.Bool:
          return string.Equals(text, attr.SkuTokenTrue ?? "", StringComparison.OrdinalIgnoreCase);
        case AttributeKind.Enum:
          // The declared code, in its own case.
          return EnumCodes(attr).FirstOrDefault(c => string.Equals(c, text, StringComparison.OrdinalIgnoreCase));
        case AttributeKind.Integer:
          return int.TryParse(text, NumberStyles.Integer, inv, out var n) ? (object)n : null;
        case AttributeKind.Measure:
          return float.TryParse(text, NumberStyles.Float, inv, out var f) ? (object)f : null;
        default:
          return text;
      }
    }

    /// <summary>The attribute's DefaultValue, typed as its kind stores it in Inputs.</summary>
    internal static object DefaultOf(AttributeDef attr)
    {
      var inv = CultureInfo.InvariantCulture;
      switch (attr.Kind)
      {
        case AttributeKind.Bool:
          return bool.TryParse(attr.DefaultValue, out var b) && b;
        case AttributeKind.Integer:
          return int.TryParse(attr.DefaultValue, NumberStyles.Integer, inv, out var n) ? n : 0;
        case AttributeKind.Measure:
          return float.TryParse(attr.DefaultValue, NumberStyles.Float, inv, out var f) ? f : 0f;
        default:
          return attr.DefaultValue ?? "";
      }
    }

    private static void Set(Inputs inputs, string key, object value)
    {
      switch (value)
      {
        case bool b: inputs.Set(key, b); break;
        case int n: inputs.Set(key, n); break;
        case float f: inputs.Set(key, f); break;
        default: inputs.Set(key, Convert.ToString(value, CultureInfo.InvariantCulture)); break;
      }
    }
  }
}
