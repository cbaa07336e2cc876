using System.Linq;

namespace Tortatia.Configurator
{
  public class PricingRule
  {
    public string Code { get; set; }
    public string WhenExpression { get; set; }

    public ActionKind PriceAction { get; set; } = ActionKind.None;
    public string PriceValue { get; set; }

    public ActionKind WeightAction { get; set; } = ActionKind.None;
    public string WeightValue { get; set; }

    /// <summary>
    /// Higher values are applied first and win description overrides.
    /// </summary>
    public int Priority { get; set; } = 0;

    /// <summary>Override for the FR description. If empty, inherits from the generic or the rule above.</summary>
    public string DescriptionFrOverride { get; set; }

    /// <summary>
    /// Same inheritance as the FR override.
    /// </summary>
    public string DescriptionEnOverride { get; set; }
  }
}
