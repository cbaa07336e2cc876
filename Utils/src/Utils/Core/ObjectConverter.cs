/*
 * Converts between text and values of a given Type. Enums go through Enum.Parse and are written as
 * their integer value, and every other type goes through Convert.ChangeType and ToString. A null
 * type yields null in both directions.
 */
using System;

namespace Utils.Core
{
    public class ObjectConverter : AbstractConverter
    {
        public override object FromText(string text, Type type)
        {
            object result;
            if (type != null)
            {
                if (type.IsEnum)
                {
                    result = ObjectConverter.EnumFromText(text, type);
                }
                else
                {
                    result = ObjectConverter.ObjectFromText(text, type);
                }
            }
            else
            {
                result = null;
            }
            return result;
        }

        public override string ToText(object obj, Type type)
        {
            string result;
            if (type != null)
            {
                if (obj != null)
                {
                    if (type.IsEnum)
                    {
                        // The unboxing cast requires an enum whose underlying type is int; the
                        // result is its number, e.g. "2", which EnumFromText can parse back.
                        result = ((int)obj).ToString();
                    }
                    else
                    {
                        result = obj.ToString();
                    }
                }
                else
                {
                    result = null;
                }
            }
            else
            {
                result = null;
            }
            return result;
        }

        public override string ToText(string format, object obj, Type type)
        {
            return ToText(obj, type);
        }

        /// <summary>
        /// Null or empty text gives the enum's first value from Enum.GetValues, which sorts by
        /// underlying value. Otherwise Enum.Parse accepts a name or a number and throws on an
        /// unknown name.
        /// </summary>
        private static object EnumFromText(string text, Type type)
        {
            object result;
            if (string.IsNullOrEmpty(text))
            {
                result = Enum.GetValues(type).GetValue(0);
            }
            else
            {
                result = Enum.Parse(type, text);
            }
            return result;
        }

        /// <summary>
        /// Any conversion failure gives null, e.g. "abc" to int gives null while "12" gives 12.
        /// </summary>
        private static object ObjectFromText(string text, Type type)
        {
            object result;
            try
            {
                result = Convert.ChangeType(text, type);
            }
            catch (Exception)
            {
                result = null;
            }
            return result;
        }
    }
}
