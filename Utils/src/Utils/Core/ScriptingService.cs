/*
 * Turns text into a typed value. Text that starts with '=' is evaluated as a DataTable column
 * expression over the variables registered by name; any other text is converted directly. When no
 * type is given, the result is a float. The shared static Engine holds a single set of variables,
 * so variables stay registered until Clear is called.
 */
using System;
using System.Collections;
using System.Data;

namespace Utils.Core
{
    public class ScriptingService
    {
        public static ScriptingService Engine = new ScriptingService();

        private readonly Hashtable Variables = new Hashtable();
        /// <summary>
        /// Hashtable.Add throws on a duplicate name, so call Clear before registering the same
        /// names again.
        /// </summary>
        public void AddVariable(string name, object value) => Variables.Add(name, value);

        public void Clear() => Variables.Clear();

        public object Evaluate(string expression, Type returnType)
        {
            if (returnType == null) returnType = typeof(float);
            try
            {
                if (IsExpression(expression)) return EvaluateExpression(expression, returnType);
                if (returnType == typeof(float)) return SingleConverter.StringToSingle(expression);
                return Convert.ChangeType(expression, returnType);
            }
            catch (Exception)
            {
                // This is the fallback when expression evaluation or parsing fails. It can throw
                // in turn, for example for "=1+" with a float target, and that exception reaches
                // the caller.
                return Convert.ChangeType(expression, returnType);
            }
        }

        public static bool IsExpression(string expression) => expression?.StartsWith("=") == true;

        private object EvaluateExpression(string expression, Type returnType)
        {
            DataTable table = new DataTable();
            expression = expression.Substring(1);
            foreach (string name in Variables.Keys)
            {
                // Each variable becomes a column typed by its value's runtime type, so the
                // expression can refer to it by name. A null value would throw on GetType.
                table.Columns.Add(name, Variables[name].GetType());
            }
            // Result is a computed column, and its value is produced when the row is read. For
            // example, "=Width*2" with Width = 3 gives 6.
            table.Columns.Add("Result", returnType, expression);
            DataRow row = table.NewRow();
            foreach (string name in Variables.Keys)
            {
                row[name] = Variables[name];
            }
            table.Rows.Add(row);
            return row["Result"];
        }
    }
}
