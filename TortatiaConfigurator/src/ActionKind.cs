using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Tortatia.Configurator
{
  /// <summary>
  /// What a pricing rule does to the running price or weight (see RuleEvaluator.ApplyAction).
  /// </summary>
  [JsonConverter(typeof(StringEnumConverter))]
  public enum ActionKind
  {
    /// <summary>Leaves the value unchanged.</summary>
    None,
    /// <summary>Adds the evaluated value.</summary>
    Add,
    /// <summary>Multiplies by the evaluated value.</summary>
    Multiply,
    /// <summary>Replaces with the evaluated value.</summary>
    SetTo,
    /// <summary>Replaces with an expression that reads the running value as price / weight.</summary>
    Formula
  }
}
