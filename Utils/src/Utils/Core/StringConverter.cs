/*
 * Identity converter for text: null is written as an empty string, and any format argument is
 * ignored.
 */
using System;

namespace Utils.Core
{
    public class StringConverter : AbstractConverter
    {
        public override object FromText(string text, Type type) => text;
        public override string ToText(object obj, Type type) => obj == null ? "" : obj.ToString();
        public override string ToText(string format, object obj, Type type) => ToText(obj, type);
    }
}
