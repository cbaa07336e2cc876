/*
 * Replaces each [type:value] token in a description with display text: inch values are formatted
 * by Measure.Format, feet values are converted to inches and then formatted by Measure.FormatBig,
 * and text values are inserted as they are. Tokens of any other type stay unchanged.
 */
using System;
using System.Text.RegularExpressions;
using static Foundation.UnitSystem;
using Utils.Core;

namespace Tortatia.MoMoney
{
	public class DescriptionFormat
	{
		public static string Format(string description)
		{
			//	\[(?<type>\w*)\:(?<value>[^\]]*)\]

			for(Match match = Regex.Match(description, "\\[(?<type>\\w*)\\:(?<value>[^\\]]*)\\]"); match.Success; match = match.NextMatch())
			{
				// Matches walk the original string, while Replace swaps every copy of the token at
				// once, so a later duplicate finds nothing left to replace.
				description = FormatDescription(description, match);
			}



			return description;
		}

		private static string FormatDescription(string description, Match match)
		{
			var action = match.Groups["type"].Value;
			string value;

			var originalValue = match.Groups["value"].Value;

			switch(action.ToLower())
			{
				case "inch":
					value = Measure.Format(Converter.StringToSingle(originalValue));
					return description.Replace(match.Value, value);

				case "feet":
					// Feet become inches before formatting, e.g. a value of 2 becomes 24.
					value = Measure.FormatBig(Converter.StringToSingle(originalValue) * 12);
					return description.Replace(match.Value, value);

				case "text":
					value = originalValue;
					return description.Replace(match.Value, value);
			}

			return description;
		}
	}
}
