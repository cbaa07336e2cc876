using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Tortatia.Configurator
{
  /// <summary>
  /// Outcome of checking that a generic's <c>SkuTemplate</c> and attributes form a coherent,
  /// <b>bijective</b> SKU representation: every enumerated combination of input values must
  /// produce a distinct SKU that parses back to the original input values.
  ///
  /// The check enumerates:
  ///   <list type="bullet">
  ///     <item><description>For <c>Bool</c> attributes: {true, false} (2 values).</description></item>
  ///     <item><description>For <c>Enum</c> attributes: every value of the enum list (the default value when the list is empty).</description></item>
  ///     <item><description>For <c>Integer</c> and <c>Measure</c> attributes: only the default value (cannot enumerate a continuous range).</description></item>
  ///     <item><description>For any other kind: only the default value.</description></item>
  ///   </list>
  ///
  /// The total number of combinations is capped at <see cref="RoundTripChecker.MaxCombinations"/>;
  /// beyond that the check returns a single <c>TooManyCombinations</c> issue.
  /// </summary>
  public class RoundTripResult
  {
    public int CombinationsTested { get; set; }
    public bool IsOk => Issues.Count == 0;
    public List<RoundTripIssue> Issues { get; } = new List<RoundTripIssue>();
  }

  public class RoundTripIssue
  {
    public string IssueKind { get; set; }       // "TooManyCombinations", "ParseFailed", "Collision", "Mismatch"
    public string ProducedSku { get; set; }
    public string Detail { get; set; }
    public Inputs OriginalInputs { get; set; }
    public Inputs ParsedInputs { get; set; }
  }

  public static class RoundTripChecker
  {
    /// <summary>
    /// Hard upper bound on the number of Inputs combinations enumerated by <see cref="Check"/>.
    /// Beyond this bound, the check returns a single <c>TooManyCombinations</c> issue instead
    /// of running to completion.
    /// </summary>
    public const int MaxCombinations = 10_000;

    /// <summary>
    /// Run the round-trip check for the given generic.
    /// Returns a result; <c>IsOk = true</c> means every combination round-trips.
    /// </summary>
    public static RoundTripResult Check(GenericV2 generic)
    {
      var result = new RoundTripResult();
      if (generic == null || string.IsNullOrEmpty(generic.SkuTemplate)) return result;

      var seenSku = new Dictionary<string, Inputs>();
      var producers = BuildProducers(generic.Attributes);

      // Cap the combinatorial explosion before enumeration so a template with
      // many Bool/Enum axes cannot hang.
      long total = producers.Aggregate(1L, (acc, p) => acc * p.Values.Count);
      if (total > MaxCombinations)
      {
        result.Issues.Add(new RoundTripIssue
        {
          IssueKind = "TooManyCombinations",
          Detail = $"{total} combinaisons > limite {MaxCombinations}. " +
                   $"Réduire le nombre de Bool/Enum AffectsSku ou augmenter {nameof(MaxCombinations)}."
        });
        return result;
      }

      // Each combination is checked independently, so one SKU can report both a collision and a
      // parse or mismatch issue.
      foreach (var inputs in Enumerate(producers))
      {
        result.CombinationsTested++;
        var sku = generic.BuildSku(inputs);

        // Collision check
        if (seenSku.TryGetValue(sku, out var prev))
        {
          result.Issues.Add(new RoundTripIssue
          {
            IssueKind = "Collision",
            ProducedSku = sku,
            Detail = "Deux configurations produisent le même SKU : " +
                     Describe(prev, generic.Attributes) + " ⇄ " + Describe(inputs, generic.Attributes),
            OriginalInputs = inputs,
            ParsedInputs = prev
          });
        }
        else
        {
          seenSku[sku] = inputs;
        }

        // Parse round-trip
        if (!generic.TryParseSku(sku, out var parsed))
        {
          result.Issues.Add(new RoundTripIssue
          {
            IssueKind = "ParseFailed",
            ProducedSku = sku,
            Detail = $"BuildSku → '{sku}' mais TryParseSku échoue.",
            OriginalInputs = inputs
          });
          // With no parsed inputs there is nothing to compare.
          continue;
        }

        // Compare values for affecting attributes
        var diff = FindFirstDifference(inputs, parsed, generic.Attributes);
        if (diff != null)
        {
          result.Issues.Add(new RoundTripIssue
          {
            IssueKind = "Mismatch",
            ProducedSku = sku,
            Detail = diff,
            OriginalInputs = inputs,
            ParsedInputs = parsed
          });
        }
      }

      return result;
    }

    // ---------- enumeration ----------

    private class AttributeProducer
    {
      public AttributeDef Attribute { get; }
      public IReadOnlyList<object> Values { get; }
      public AttributeProducer(AttributeDef attribute, IReadOnlyList<object> values)
      {
        Attribute = attribute;
        Values = values;
      }
    }

    /// <summary>
    /// Every attribute becomes a producer; those without AffectsSku contribute a single value,
    /// so they do not multiply the combination count.
    /// </summary>
    private static List<AttributeProducer> BuildProducers(List<AttributeDef> attributes)
    {
      var list = new List<AttributeProducer>();
      foreach (var attr in attributes)
        list.Add(new AttributeProducer(attr, attr.AffectsSku ? EnumerateValues(attr) : EnumerateValues(attr).Take(1).ToList()));
      return list;
    }

    private static IReadOnlyList<object> EnumerateValues(AttributeDef attr)
    {
      switch (attr.Kind)
      {
        case AttributeKind.Bool:
          return new object[] { true, false };

        case AttributeKind.Enum:
          // An empty enum list falls back to the default so the axis has one value and the product
          // is never zero.
          if (attr.EnumValues == null || attr.EnumValues.Count == 0)
            return new object[] { attr.DefaultValue ?? "" };
          // A null code is enumerated as an empty string.
          return attr.EnumValues.Select(e => (object)(e.Code ?? "")).ToList();

        case AttributeKind.Integer:
          // Cannot enumerate an integer range; test only the default.
          if (int.TryParse(attr.DefaultValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out var n))
            return new object[] { n };
          // An unparsable default is tested as 0; 314 does the same for Measure.
          return new object[] { 0 };

        case AttributeKind.Measure:
          if (float.TryParse(attr.DefaultValue, NumberStyles.Float, CultureInfo.InvariantCulture, out var f))
            return new object[] { f };
          return new object[] { 0f };

        default:
          // Other kinds: test with the default value, treated as an opaque string.
          return new object[] { attr.DefaultValue ?? "" };
      }
    }

    /// <summary>
    /// Cartesian product of the producers. Yields an <c>Inputs</c> per combination.
    /// </summary>
    private static IEnumerable<Inputs> Enumerate(List<AttributeProducer> producers)
    {
      // Odometer over the value lists: the last index turns fastest and carries left, e.g. sizes
      // [2,3] visit 0,0 0,1 0,2 1,0 1,1 1,2.
      int[] indices = new int[producers.Count];
      // With no producers this yields one empty Inputs, then the carry loop ends at once.
      while (true)
      {
        var inputs = new Inputs();
        for (int i = 0; i < producers.Count; i++)
        {
          var p = producers[i];
          var v = p.Values[indices[i]];
          switch (v)
          {
            case bool b:   inputs.Set(p.Attribute.Key, b); break;
            case int n:    inputs.Set(p.Attribute.Key, n); break;
            case float f:  inputs.Set(p.Attribute.Key, f); break;
            // Every value produced is bool, int, float or string, so each attribute is always set.
            case string s: inputs.Set(p.Attribute.Key, s); break;
          }
        }
        yield return inputs;

        // Advance the rightmost index; carry over
        int i2 = producers.Count - 1;
        while (i2 >= 0)
        {
          indices[i2]++;
          if (indices[i2] < producers[i2].Values.Count) break;
          indices[i2] = 0;
          i2--;
        }
        // A carry past the first index means every combination has been yielded.
        if (i2 < 0) break; // overflow
      }
    }

    // ---------- comparison ----------

    private static string FindFirstDifference(Inputs a, Inputs b, List<AttributeDef> attributes)
    {
      foreach (var attr in attributes)
      {
        if (!attr.AffectsSku) continue;

        var av = a.Get(attr.Key);
        var bv = b.Get(attr.Key);
        if (!ValuesEqual(av, bv, attr.Kind))
          return $"Attribut '{attr.Key}' : original={Format(av)} parsé={Format(bv)}";
      }
      return null;
    }

    private static bool ValuesEqual(object a, object b, AttributeKind kind)
    {
      switch (kind)
      {
        case AttributeKind.Measure: {
            // Measures compare within 0.0001 so float text round-trips count as equal; a missing
            // value counts as 0.
            var fa = Convert.ToSingle(a ?? 0f, CultureInfo.InvariantCulture);
            var fb = Convert.ToSingle(b ?? 0f, CultureInfo.InvariantCulture);
            return Math.Abs(fa - fb) < 0.0001f;
          }
        case AttributeKind.Integer: {
            var ia = Convert.ToInt32(a ?? 0, CultureInfo.InvariantCulture);
            var ib = Convert.ToInt32(b ?? 0, CultureInfo.InvariantCulture);
            return ia == ib;
          }
        case AttributeKind.Bool: {
            // A missing or non-bool value counts as false.
            var ba = a is bool x && x;
            var bb = b is bool y && y;
            return ba == bb;
          }
        default: {
            // Other kinds compare by invariant text, ordinal and case-sensitive.
            var sa = Convert.ToString(a, CultureInfo.InvariantCulture) ?? "";
            var sb = Convert.ToString(b, CultureInfo.InvariantCulture) ?? "";
            return string.Equals(sa, sb);
          }
      }
    }

    private static string Format(object v)
    {
      return Convert.ToString(v, CultureInfo.InvariantCulture) ?? "(null)";
    }

    private static string Describe(Inputs inputs, List<AttributeDef> attributes)
    {
      var parts = new List<string>();
      foreach (var attr in attributes)
      {
        if (!attr.AffectsSku) continue;
        parts.Add($"{attr.Key}={Format(inputs.Get(attr.Key))}");
      }
      return "{" + string.Join(", ", parts) + "}";
    }
  }
}
