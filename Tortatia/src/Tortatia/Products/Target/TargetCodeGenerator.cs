/*
 * Turns carriage definitions back into C# source text. Each definition becomes an object
 * initializer that ends with a comma, ready to paste into a collection initializer. Floats get an
 * f suffix and strings are wrapped in quotes.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Tortatia.Products.Target
{
	public static class TargetCodeGenerator
    {
        public static string Generate(IEnumerable<TargetCarriageDef> carriageDefs)
        {
            StringBuilder text = new StringBuilder();
            // With the invariant culture, floats print with a dot as decimal separator, so they
            // are valid C# literals. This sets the current thread's culture, which stays set after
            // the method returns.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            foreach (var item in carriageDefs)
            {
                text.AppendLine($"new TargetCarriageDef {{");
                text.AppendLine($"\tLength = {item.Length}f,");
                text.AppendLine($"\tBumperCount = {item.BumperCount},");
                text.AppendLine($"\tBumperProduct = \"{item.BumperProduct}\",");
                text.AppendLine($"\tRessortCount = {item.RessortCount},");
                text.AppendLine($"\tRessortProduct = \"{item.RessortProduct}\",");
                text.AppendLine($"\tSections = new float[] {{ {GetFloats(item.Sections)} }},");
                text.AppendLine($"\tRailDistances = new float[] {{ {GetFloats(item.RailDistances)} }},");
                text.AppendLine($"\tCarriageSections = new string[] {{ {GetStrings(item.CarriageSections)} }}");
                text.AppendLine("},");
            }
            return text.ToString();
        }

        /// <summary>
        /// Each string is wrapped in double quotes as is, and the results are joined with commas.
        /// </summary>
        private static string GetStrings(IEnumerable<string> items) => 
            string.Join(", ", items.Select(x=>"\""+x+"\""));

        /// <summary>
        /// Each value gets an f suffix so it compiles as a float literal; for example, 1.5 becomes
        /// 1.5f.
        /// </summary>
        private static string GetFloats(IEnumerable<float> items) => 
            string.Join(", ", items.Select(x => $"{x}f"));
    }
}
