/*
 * Holds one product generic: a SKU template with its attribute definitions, English and French
 * description templates, a base price and weight, and a list of pricing rules. SKU building and
 * parsing both hand the same template and attribute list to SmartString and SkuParser. Price,
 * weight and descriptions all go through OrderedMatching. It keeps only the rules whose When
 * expression holds, sorted by descending Priority. Price and weight fold those rules into a
 * running value, and each description takes its override from the first rule that has one.
 * Expression failures are reported to ExpressionDiagnostics, labelled with the rule code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Tortatia.Configurator
{
  public class GenericV2
  {
    public string Code { get; set; }
    public string SkuTemplate { get; set; }
    public List<AttributeDef> Attributes { get; set; } = new List<AttributeDef>();

    public string DescriptionEnTemplate { get; set; }
    public string DescriptionFrTemplate { get; set; }

    public bool IsPainted { get; set; } = true;

    public float BasePrice { get; set; }
    public float BaseWeight { get; set; }

    public double InstallationTime { get; set; }
    public int ProductType { get; set; } = 1;

    public List<PricingRule> PricingRules { get; set; } = new List<PricingRule>();

    public bool SteelSurcharge { get; set; }

    public string ProductLine { get; set; }

    public string Product2Id { get; set; }

    public GenericV2 Clone()
    {
      // The JSON round trip yields a new instance with new Attributes and PricingRules lists, so
      // editing the clone leaves this generic untouched.
      var json = JsonConvert.SerializeObject(this);
      return JsonConvert.DeserializeObject<GenericV2>(json);
    }

    public string BuildSku(Inputs inputs)
    {
      return SmartString.Render(SkuTemplate, inputs, Attributes, null);
    }

    public bool TryParseSku(string sku, out Inputs inputs)
    {
      return SkuParser.TryParse(sku, SkuTemplate, Attributes, out inputs);
    }

    public string BuildDescriptionEn(Inputs inputs)
    {
      var tmpl = DescriptionEnTemplate;
      // The highest-priority matching rule with a non-empty override wins. Rules with an empty
      // override are passed over, and the generic's own template is used only when none matching
      // has one.
      foreach (var rule in OrderedMatching(inputs))
        if (!string.IsNullOrEmpty(rule.DescriptionEnOverride)) { tmpl = rule.DescriptionEnOverride; break; }
      // The upper-casing runs after rendering, so input values inserted by the template are
      // upper-cased too.
      return SmartString.Render(tmpl, inputs, Attributes, "en").ToUpperInvariant();
    }

    public string BuildDescriptionFr(Inputs inputs)
    {
      var tmpl = DescriptionFrTemplate;
      foreach (var rule in OrderedMatching(inputs))
        if (!string.IsNullOrEmpty(rule.DescriptionFrOverride)) { tmpl = rule.DescriptionFrOverride; break; }
      return SmartString.Render(tmpl, inputs, Attributes, "fr").ToUpperInvariant();
    }

    public float ComputePrice(Inputs inputs)
    {
      var current = BasePrice;
      // Order matters: with BasePrice 100, a priority-2 rule Add "10" followed by a priority-1
      // rule Multiply "1.5" gives 110 then 165; with the priorities swapped it gives 150 then 160.
      foreach (var rule in OrderedMatching(inputs))
        current = RuleEvaluator.ApplyAction(
          rule.PriceAction, rule.PriceValue, "price", current, inputs,
          "Règle « " + RuleLabel(rule) + " » · prix");
      return current;
    }

    public float ComputeWeight(Inputs inputs)
    {
      var current = BaseWeight;
      foreach (var rule in OrderedMatching(inputs))
        current = RuleEvaluator.ApplyAction(
          rule.WeightAction, rule.WeightValue, "weight", current, inputs,
          "Règle « " + RuleLabel(rule) + " » · poids");
      return current;
    }

    private IEnumerable<PricingRule> OrderedMatching(Inputs inputs)
    {
      // The query is lazy, so When expressions run again on every enumeration. A When that fails
      // to evaluate makes its rule not match. Rules with equal priority keep their list order.
      return PricingRules
        .Where(r => RuleEvaluator.Matches(r.WhenExpression, inputs, "When « " + RuleLabel(r) + " »"))
        .OrderByDescending(r => r.Priority);
    }

    // Identify a rule by its code in messages; unnamed rules say so explicitly.
    private static string RuleLabel(PricingRule rule)
    {
      return string.IsNullOrEmpty(rule.Code) ? "(sans code)" : rule.Code;
    }
  }
}
