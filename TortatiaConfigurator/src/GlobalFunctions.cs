using System;
using Acornima.Ast;
using Jint;

namespace Tortatia.Configurator
{
  /// <summary>
  /// User-defined helper functions available from every expression of the generic
  /// (When / Formula / price / weight): declare them once here —
  /// <c>function ceil10(x) { return Math.ceil(x / 10) * 10; }</c> — and call
  /// <c>ceil10(SurfaceM)</c> from any rule.
  /// </summary>
  public static class GlobalFunctions
  {
    /// <summary>
    /// Process-wide state shared by all threads and generics; changing it affects every later
    /// evaluation.
    /// </summary>
    private static string _script = "";
    private static Prepared<Script>? _prepared;
    private static bool _prepareFailed;
    private static string _prepareError;
    private const string ScriptContext = "Script global (fonctions)";

    public static string Script
    {
      get => _script;
      set
      {
        var s = value ?? "";
        // Setting the same text keeps the prepared script and any recorded failure.
        if (s == _script) return;
        _script = s;
        _prepared = null;
        _prepareFailed = false;
        _prepareError = null;
      }
    }

    internal static void ApplyTo(Engine engine)
    {
      if (string.IsNullOrWhiteSpace(_script)) return;
      // A preparation failure is remembered and reported each time, without re-parsing, until the
      // script changes.
      if (_prepareFailed)
      {
        ExpressionDiagnostics.Report(ScriptContext, null, _prepareError);
        return;
      }
      if (!_prepared.HasValue)
      {
        // Preparation is lazy and done once per script text, then reused by every new engine.
        try { _prepared = Engine.PrepareScript(_script); }
        catch (Exception ex)
        {
          _prepareFailed = true;
          _prepareError = ex.Message;
          ExpressionDiagnostics.Report(ScriptContext, null, ex);
          return;
        }
      }
      // Runs on each fresh engine so the functions exist before the expression is evaluated; a
      // runtime error is reported and the expression still runs.
      try { engine.Execute(_prepared.Value); }
      catch (Exception ex) { ExpressionDiagnostics.Report(ScriptContext, null, ex); }
    }
  }
}
