using System;
using System.Collections.Generic;

namespace Tortatia.Configurator
{
  /// <summary>
  /// One failure to evaluate a user expression (When / Formula / price / weight),
  /// reported so the configurator can show it instead of silently producing a wrong value.
  /// </summary>
  public sealed class ExpressionError
  {
    /// <summary>Where the expression lives, e.g. « Règle « plus-value » · prix ».</summary>
    public string Context { get; set; }
    public string Expression { get; set; }
    public string Message { get; set; }

    public override string ToString()
    {
      return string.IsNullOrEmpty(Expression)
        ? Context + " : " + Message
        : Context + " : « " + Expression + " » → " + Message;
    }
  }

  /// <summary>
  /// Collects expression-evaluation failures for a block of work
  /// (a price computation, a SKU build…) without changing any API signature:
  /// a caller wraps the work in a <see cref="Capture"/> scope and the low-level
  /// evaluators report into it.
  /// </summary>
  public static class ExpressionDiagnostics
  {
    // Thread-static so concurrent captures on different threads can't mix.
    [ThreadStatic]
    private static List<ExpressionError> _sink;

    /// <summary>
    /// Starts collecting. Scopes nest correctly: the previous sink is restored on
    /// dispose. The returned list keeps receiving errors while the scope is open.
    /// </summary>
    public static IDisposable Capture(out List<ExpressionError> errors)
    {
      // Each scope gets its own list, so an inner scope's errors do not reach the outer one's
      // list.
      var list = new List<ExpressionError>();
      errors = list;
      var previous = _sink;
      _sink = list;
      // Disposing restores the sink seen at open, so scopes must be disposed in reverse order of
      // opening.
      return new Scope(() => _sink = previous);
    }

    /// <summary>Whether a capture scope is open on the current thread.</summary>
    public static bool IsCapturing => _sink != null;

    /// <summary>Reports a failure; no-op when no scope is open. De-duplicates identical entries.</summary>
    internal static void Report(string context, string expression, Exception ex)
    {
      Report(context, expression, ex?.Message);
    }

    internal static void Report(string context, string expression, string message)
    {
      var sink = _sink;
      if (sink == null) return;
      // An empty message becomes a fixed text so entries still show a reason and de-duplicate.
      message = string.IsNullOrEmpty(message) ? "erreur inconnue" : message;
      // Linear scan of the sink; repeated evaluations of the same failing rule are stored once.
      foreach (var e in sink)
      {
        if (e.Context == context && e.Expression == expression && e.Message == message) return;
      }
      sink.Add(new ExpressionError { Context = context, Expression = expression, Message = message });
    }

    private sealed class Scope : IDisposable
    {
      private Action _onDispose;
      public Scope(Action onDispose) { _onDispose = onDispose; }
      /// <summary>
      /// A second Dispose does nothing, since the action is cleared after the first run.
      /// </summary>
      public void Dispose()
      {
        _onDispose?.Invoke();
        _onDispose = null;
      }
    }
  }
}
