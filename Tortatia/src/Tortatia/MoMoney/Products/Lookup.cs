/*
 * Reads and builds dimension parameters keyed by the letters "H", "L" and "P". Lookup reads float
 * values out of a dictionary of GenericValue entries, while LookupCode fills a dictionary of
 * Variant values from a code and three dimensions.
 */
using System.Collections.Generic;

namespace Tortatia.MoMoney.Products
{
    internal class Lookup
    {
        /// <summary>
        /// A missing key reads as 0 through GetParam, and so does a key holding a string, because
        /// Variant.floatValue returns 0 for non-float values.
        /// </summary>
        public float Height
        {
            get
            {
                return GetParam("H").floatValue;
            }
        }
        public float Length
        {
            get
            {
                return GetParam("L").floatValue;
            }
        }
        /// <summary>
        /// Depth reads key "P", as LookupCode stores its third dimension.
        /// </summary>
        public float Depth
        {
            get
            {
                return GetParam("P").floatValue;
            }
        }
        /// <summary>
        /// Null only when the key is absent; a present string value still yields 0, not null.
        /// </summary>
        public float? OptionalHeight
        {
            get
            {
                return GetOptionalValue("H");
            }
        }
        public float? OptionalLength
        {
            get
            {
                return GetOptionalValue("L");
            }
        }
        public float? OptionalDepth
        {
            get
            {
                return GetOptionalValue("P");
            }
        }

        public Lookup()
        {
            Params = new Dictionary<string, GenericValue>();
        }

        /// <summary>
        /// Keeps the caller's dictionary itself, so changes made through either reference are seen
        /// by both.
        /// </summary>
        public Lookup(Dictionary<string, GenericValue> parameters)
        {
            Params = parameters;
        }

        /// <summary>
        /// new Variant(0) binds to the float constructor, so a missing key reads as the float 0.
        /// </summary>
        private Variant GetParam(string name)
        {
            if (Params.ContainsKey(name))
            {
                return Params[name].Value;
            }
            return new Variant(0);
        }

        public float? GetOptionalValue(string name)
        {
            if (Params.ContainsKey(name))
            {
                return Params[name].Value.floatValue;
            }
            else
            {
                return null;
            }
        }

        public Dictionary<string, GenericValue> Params;
    }

    public class LookupCode
    {
        public LookupCode(string code, float h, float l, float p)
        {
            Code = code;
            SetParam("H", new Variant(h));
            SetParam("L", new Variant(l));
            SetParam("P", new Variant(p));
        }

        public LookupCode(string code, float h, float l, float p, string extra)
        {
            Code = code;
            SetParam("H", new Variant(h));
            SetParam("L", new Variant(l));
            SetParam("P", new Variant(p));
            SetParam("E", new Variant(extra));
        }

        /// <summary>
        /// Overwrites an existing key instead of calling Add, which throws on a duplicate. Params
        /// comes from its field initializer, which runs before the constructor body.
        /// </summary>
        private void SetParam(string key, Variant value)
        {
            if (Params.ContainsKey(key))
            {
                Params[key] = value;
            }
            else
            {
                Params.Add(key, value);
            }
        }

        public string Code;
        public Dictionary<string, Variant> Params = new Dictionary<string, Variant>();
    }
}
