/*
 * Maps a single-digit code to a length and back: digits 0 to 5 give 24, 30, 36, 39 3/8, 42 and 48,
 * and other digits give 0.
 */
using Tortatia.MoDesigner.Serializer;
using Serilog;

namespace Tortatia.MoMoney.Products
{
	internal class LengthCodeFormatter : Formatter
	{
		public override string GetRegular()
		{
			return "([0-9]{1})";
		}

		public override string Format(Variant value)
		{
			// Truncates to int, so 39.375 from code 3 maps back to "3"; any other length gives "".
			switch ((int)value.floatValue)
			{
				case 24:
					return "0";

				case 30:
					return "1";

				case 36:
					return "2";

				case 39:
					return "3";

				case 42:
					return "4";

				case 48:
					return "5";
			}

			return "";
		}

		public override Variant GetValue(string text)
		{
			switch (int.Parse(text))
			{
				case 0:
					return new Variant(24f);

				case 1:
					return new Variant(30f);

				case 2:
					return new Variant(36f);

				case 3:
					return new Variant(39f + 3f / 8);

				case 4:
					return new Variant(42f);

				case 5:
					return new Variant(48f);
			}

			return new Variant(0.0f);
		}
	}
}
