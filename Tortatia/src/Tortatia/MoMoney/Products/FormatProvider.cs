/*
 * Maps each FormatEnum to the Formatter that handles it and, for most formats, to the short code
 * that names it in product format text. The constructor registers each pair through AddFormatter,
 * which fills both dictionaries together. It then builds ValueRegExFormat from the codes
 * registered so far. GetFormat turns a code back into its FormatEnum, and the indexer hands out
 * the Formatter; Format_Value and null are their fallbacks.
 */
namespace Tortatia.MoMoney.Products
{
    using System.Collections.Generic;
    using System.Text;

    internal class FormatProvider
    {
        /// <summary>
        /// A shared instance; the constructor stays public, so other instances can still be made,
        /// each building its own dictionaries.
        /// </summary>
        public static readonly FormatProvider Instance = new FormatProvider();
        /// <summary>
        /// Code text per format; only formats registered through AddFormatter appear here.
        /// </summary>
        private readonly Dictionary<FormatEnum, string> Codes = new Dictionary<FormatEnum, string>();
        /// <summary>
        /// Formatter per format, including the two registered without a code.
        /// </summary>
        private readonly Dictionary<FormatEnum, Formatter> Formatters = new Dictionary<FormatEnum, Formatter>();

        public FormatProvider()
        {
            this.AddFormatter(FormatEnum.Format_0, new SingleZeroFormatter(), "0");
            this.AddFormatter(FormatEnum.Format_00, new DoubleZeroFormatter(), "00");
            this.AddFormatter(FormatEnum.Format_000, new TripleZeroFormatter(), "000");
            this.AddFormatter(FormatEnum.Format_00_000, new DoubleZeroTripleZeroFormatter(), "00.000");
            this.AddFormatter(FormatEnum.Format_000_000, new TripleZero2xFormatter(), "000.000");
            this.AddFormatter(FormatEnum.Format_Value, new ValueFormatter(), "#");
            this.AddFormatter(FormatEnum.Format_ValueFollowedBy2, new ValueFollowedBy2Formatter(), "#00");
            this.AddFormatter(FormatEnum.Format_ValueFollowedBy4, new ValueFollowedBy4Formatter(), "#0000");
            this.AddFormatter(FormatEnum.Format_x10, new Value10xFormatter(), "x10");
            this.AddFormatter(FormatEnum.Format_Measure, new MeasureFormatter(), "#M");
            this.AddFormatter(FormatEnum.Format_8th, new Value8thFormatter(), "8TH");
            this.AddFormatter(FormatEnum.Format_00_8th, new Value008thFormatter(), "00_8TH");
            this.AddFormatter(FormatEnum.Format_0000_8th, new Value00008thFormatter(), "0000_8TH");
            this.AddFormatter(FormatEnum.Format_LengthCode, new LengthCodeFormatter(), "SECx");
            this.AddFormatter(FormatEnum.Format_NewTelletra, new NewTelletraFormatter(), "#N");
            this.AddFormatter(FormatEnum.Format_NNDDD, new NNDDDFormatter(), "NNDDD");
            this.AddFormatter(FormatEnum.Format_NNNDDD, new NNNDDDFormatter(), "NNNDDD");
            this.AddFormatter(FormatEnum.Format_String, new StringFormatter(), "S");
            this.AddFormatter(FormatEnum.Format_StringXX, new StringXFormatter(2), "XX");
            this.AddFormatter(FormatEnum.Format_StringXXXX, new StringXFormatter(4), "XXXX");
            this.AddFormatter(FormatEnum.Format_IndexXX, new IndexXXFormatter(), "IndexXX");
            // The formats of a description's values (GenericValue.GetDescription): no product
            // format names them, so they have no code.
            this.Formatters.Add(FormatEnum.Format_NumberWithSupNumber, new NumberWithSupNumberFormatter());
            // Format_Letter gets its own StringFormatter instance, separate from the one behind
            // Format_String.
            this.Formatters.Add(FormatEnum.Format_Letter, new StringFormatter());
            // Must follow every registration, since the pattern is built from Codes as it stands
            // at this point.
            this.InitializeRegExFormat();
        }

        public FormatEnum GetFormat(string format)
        {
            // A linear scan over the codes; any text without a match, null included, falls back to
            // Format_Value, whose code is "#".
            foreach (FormatEnum key in this.Codes.Keys)
            {
                if (this.Codes[key] == format)
                {
                    return key;
                }
            }
            return FormatEnum.Format_Value;
        }

        private void AddFormatter(FormatEnum format, Formatter formatter, string code)
        {
            // Dictionary.Add throws on a repeated key, so registering one FormatEnum twice fails
            // inside the constructor.
            this.Formatters.Add(format, formatter);
            this.Codes.Add(format, code);
        }

        private void InitializeRegExFormat()
        {
            StringBuilder builder = new StringBuilder();
            List<string> list = new List<string>();
            foreach (string str in this.Codes.Values)
            {
                list.Add(str);
            }
            // The doubled braces and {0} make a composite format string: formatting it with a name
            // such as H gives {H\:(0|00|...)\}, a pattern that matches text like {H:00}.
            builder.Append(@"{{{0}\:(");
            // The codes become regex alternatives; only '#' is escaped, so "#00" appears as \#00.
            builder.Append(string.Join("|", list.ToArray()).Replace("#", @"\#"));
            builder.Append(@")\}}");
            this.ValueRegExFormat = builder.ToString();
        }

        public string ValueRegExFormat { get; private set; }

        public Formatter this[FormatEnum format]
        {
            get
            {
                // An unregistered format gives null instead of the KeyNotFoundException the
                // dictionary would throw.
                if (this.Formatters.ContainsKey(format))
                {
                    return this.Formatters[format];
                }
                return null;
            }
        }
    }
}
