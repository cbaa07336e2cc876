/*
 * Holds named input values, typed by whichever Set overload was called; setting a key again
 * replaces its value and type. Typed getters convert on read and return 0, "" or false for a
 * missing key.
 */
using System.Collections.Generic;

namespace Tortatia.Configurator
{
  /// <summary>Generic bag of inputs (values typed as string, bool, int or float).</summary>
  public class Inputs
  {
    /// <summary>
    /// Keys use the default case-sensitive comparison.
    /// </summary>
    private readonly Dictionary<string, object> Values = new Dictionary<string, object>();

    public Inputs Set(string key, float value) { Values[key] = value; return this; }
    public Inputs Set(string key, int value) { Values[key] = value; return this; }
    public Inputs Set(string key, bool value) { Values[key] = value; return this; }
    public Inputs Set(string key, string value) { Values[key] = value; return this; }

    public bool Has(string key) { return Values.ContainsKey(key); }
    public object Get(string key) { return Values.TryGetValue(key, out var v) ? v : null; }
    /// <summary>
    /// This is the live dictionary rather than a copy. RuleEvaluator exposes each entry as a script
    /// variable.
    /// </summary>
    public IEnumerable<KeyValuePair<string, object>> Entries() { return Values; }

    /// <summary>
    /// Only a stored bool true counts: a stored string "true" or the int 1 gives false.
    /// </summary>
    public bool Bool(string key) { return Values.TryGetValue(key, out var v) && v is bool b && b; }
    public float Float(string key) { return Values.TryGetValue(key, out var v) ? System.Convert.ToSingle(v) : 0f; }
    /// <summary>
    /// Convert rounds a stored float to the nearest even integer, so 2.5f gives 2 and 3.5f gives 4.
    /// </summary>
    public int Int(string key) { return Values.TryGetValue(key, out var v) ? System.Convert.ToInt32(v) : 0; }
    public string Str(string key) { return Values.TryGetValue(key, out var v) ? (v?.ToString() ?? "") : ""; }
  }
}
