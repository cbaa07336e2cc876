/*
 * Bridges plain strings to the scripting engine. Each typed accessor evaluates its string as an
 * expression in EngineContext.Current. The PropertyRef helpers load a list of named expressions
 * into the engine as variables. Process wraps that loading and a caller's action between Save and
 * Restore, so the variables exist only while the action runs.
 */
using System;
using System.Collections.Generic;
using Tortatia.MoDesigner.Products;
using Tortatia.MoDesigner.Scripting;

namespace Tortatia.MoDesigner.Helpers
{
    public static class Extensions
    {
        public static double DoubleValue(this string value)
        {
            return EngineContext.Current.Evaluate<double>(value);
        }

        public static string StringValue(this string value)
        {
            return EngineContext.Current.Evaluate<string>(value);
        }

        public static float FloatValue(this string value)
        {
            // The script result is read as a double and then narrowed to float, which loses
            // precision beyond about seven significant digits.
            return (float) EngineContext.Current.Evaluate<double>(value);
        }

        public static int IntegerValue(this string value)
        {
            return EngineContext.Current.Evaluate<int>(value);
        }

        public static object[] ArrayValue(this string value)
        {
            return EngineContext.Current.Evaluate<object[]>(value);
        }

        public static bool BooleanValue(this string value)
        {
            return EngineContext.Current.Evaluate<bool>(value);
        }

        public static void InitializeVariables(this IList<PropertyRef> properties)
        {
            // All values are evaluated before any is assigned, so each expression sees the
            // variables as they stood before this call. With A = "1" and B = "A + 1", B reads the
            // previous A. A repeated name keeps its last value.
            var results = new Dictionary<string, object>();
            foreach (var p in properties)
            {
                var val = EngineContext.Current.Evaluate<object>(p.Value);
                results[p.Name] = val;
            }
            foreach (var kvp in results)
            {
                EngineContext.Current.SetVariableValue(kvp.Key, kvp.Value);
            }
        }

        public static void Process(this IList<PropertyRef> properties, Action action)
        {
            EngineContext.Current.Save();
            InitializeVariables(properties);
            if (action != null) action();
            EngineContext.Current.Restore();
        }
    }
}
