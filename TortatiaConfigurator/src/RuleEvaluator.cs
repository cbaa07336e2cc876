/*
 * Evaluates rule expressions as JavaScript through Jint. Every evaluation builds a fresh engine
 * holding the inputs as globals plus the global function script, so nothing carries over between
 * calls. Each failure is reported to ExpressionDiagnostics and replaced with a fallback: When
 * gives false, Add, Multiply and SetTo use 0 as the evaluated value, and Formula keeps the current
 * value.
 */
using System;
using Jint;

namespace Tortatia.Configurator
{
  internal static class RuleEvaluator
  {
    /// <summary>
    /// Evaluates a When expression. Empty expression = matches everything.
    /// </summary>
    public static bool Matches(string whenExpression, Inputs inputs, string context = null)
    {
      if (string.IsNullOrWhiteSpace(whenExpression)) return true;

      try
      {
        var engine = NewEngine(inputs);
        var result = engine.Evaluate(whenExpression);
        // A numeric result counts as true when it is non-zero.
        return System.Convert.ToBoolean(result.ToObject());
      }
      catch (Exception ex)
      {
        ExpressionDiagnostics.Report(context ?? "When", whenExpression, ex);
        return false;
      }
    }

    /// <summary>
    /// Applies an action (Add / Multiply / SetTo / Formula) and returns the new value.
    /// </summary>
    public static float ApplyAction(
      ActionKind kind,
      string value,
      string accumulatorName,
      float current,
      Inputs inputs,
      string context = null)
    {
      // A blank value leaves the accumulator unchanged for every kind, including SetTo.
      if (kind == ActionKind.None || string.IsNullOrWhiteSpace(value)) return current;

      switch (kind)
      {
        case ActionKind.Add:
          // If the expression fails, it counts as 0: Add leaves current as it was, Multiply drops
          // it to 0 (120 becomes 0), and SetTo also gives 0.
          return current + Eval(value, inputs, context);

        case ActionKind.Multiply:
          return current * Eval(value, inputs, context);

        case ActionKind.SetTo:
          return Eval(value, inputs, context);

        case ActionKind.Formula:
          // The current value is exposed under accumulatorName, so with price 100 the formula
          // "price * 1.1" gives 110.
          return EvalWithAccumulator(value, accumulatorName, current, inputs, context);

        default:
          return current;
      }
    }

    private static float Eval(string expression, Inputs inputs, string context)
    {
      try
      {
        var r = NewEngine(inputs).Evaluate(expression);
        return System.Convert.ToSingle(r.ToObject());
      }
      catch (Exception ex)
      {
        ExpressionDiagnostics.Report(context ?? "Expression", expression, ex);
        return 0f;
      }
    }

    private static float EvalWithAccumulator(
      string expression,
      string accumulatorName,
      float current,
      Inputs inputs,
      string context)
    {
      try
      {
        var engine = NewEngine(inputs);
        // This is set after the inputs and the global script, so it replaces any input or script
        // global that has the same name.
        engine.SetValue(accumulatorName, current);
        var r = engine.Evaluate(expression);
        return System.Convert.ToSingle(r.ToObject());
      }
      catch (Exception ex)
      {
        ExpressionDiagnostics.Report(context ?? "Formula", expression, ex);
        return current;
      }
    }

    internal static Engine NewEngine(Inputs inputs)
    {
      var engine = new Engine();
      foreach (var kv in inputs.Entries())
      {
        engine.SetValue(kv.Key, kv.Value);
      }
      // The script runs after the inputs are defined, so its top-level code can read them, and its
      // declarations replace inputs that have the same name.
      GlobalFunctions.ApplyTo(engine);
      return engine;
    }
  }
}
