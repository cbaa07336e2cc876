/*
 * Holds either a float or a string and reads either back without throwing: asking for the other
 * type yields 0 or "".
 */
namespace Tortatia.MoMoney.Products
{
    public class Variant
    {
        readonly object internalValue;

        public Variant(float value)
        {
            internalValue = value;
        }

        public Variant(string value)
        {
            internalValue = value;
        }

        /// <summary>
        /// Unboxes only after isFloat confirms a float. new Variant(0) already stores a float,
        /// because the int converts through the float constructor.
        /// </summary>
        public float floatValue { get { if (isFloat()) { return (float)internalValue; } else { return 0; } } }

        public string stringValue { get { if (isString()) { return (string)internalValue; } else { return ""; } } }

        public bool isFloat()
        {
            return internalValue is float;
        }

        public bool isString()
        {
            return internalValue is string;
        }
    }
}
