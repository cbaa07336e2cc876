/*
 * Holds one product parameter as a Variant, together with the format that parses and renders it.
 * Text converts through the formatter registered for Format, so switching Format changes how the
 * same value reads.
 */
using System.Collections.Generic;

namespace Tortatia.MoMoney.Products
{
	internal class GenericValue
	{
		public GenericValue()
		{
		}

		public GenericValue(FormatEnum format, Variant value)
		{
			this.Format = format;

			// Format is set first because the Text setter parses through it; float inputs skip
			// parsing.
			if (!value.isFloat())
			{
				this.Text = value.stringValue;
			}
			else
			{
				this.Value = new Variant(value.floatValue);
			}
		}

		public static string GetRegular(FormatEnum format)
		{
			return FormatProvider.Instance[format].GetRegular();
		}

		public static GenericValue[] GetValues(Dictionary<string, GenericValue> Values)
		{
			var listGenericValue = new List<GenericValue>();

			foreach (GenericValue genericValue in Values.Values)
			{
				// Zero values are dropped, so ratios use only nonzero dimensions.
				if (genericValue.Value.floatValue != 0)
				{
					listGenericValue.Add(genericValue);
				}
			}

			return listGenericValue.ToArray();
		}

		#region Properties

		public FormatEnum Format;

		public Variant Value;

		public string Text
		{
			set
			{
				this.Value = FormatProvider.Instance[this.Format].GetValue(value);
			}
			get
			{
				return FormatProvider.Instance[this.Format].Format(this.Value);
			}
		}

		#endregion
	}
}
