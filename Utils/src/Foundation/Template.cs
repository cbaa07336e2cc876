/*
 * Fills a text template by replacing each %%name%% marker with a stored parameter value. Values
 * are set through the SetParameter methods and are substituted only when Content is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Foundation
{
    public class Template
    {
        /// <summary>
        /// Each read reruns one case-insensitive regex pass per parameter. A null value becomes
        /// empty, and the name goes into the pattern unescaped.
        /// </summary>
        public string Content => Parameters.Keys.Aggregate(Source, (current, name) => Regex.Replace(current, "%%" + name + "%%", Parameters[name] ?? "", RegexOptions.IgnoreCase));

        private string Source { get; }

        private Dictionary<string, string> Parameters { get; }

        public Template(string template)
        {
            Source = template;
            Parameters = new Dictionary<string, string>();
        }

        public void SetParameter(string name, string value)
        {
            Parameters[name] = value;
        }

        public void SetParameterCheckBox(string name, bool value)
        {
            Parameters[name] = value ? "checked" : "";
        }

        public void SetParameterCheckBox(string name, bool? value)
        {
            if (value == null)
            {
                Parameters[name] = "";
            }
            else
            {
                SetParameterCheckBox(name, value.Value);
            }
        }
    }
}
