/*
 * Formatter whose pattern matches only the literal XX, with text passed through unchanged both
 * ways.
 */
using Tortatia.MoDesigner.Serializer;

namespace Tortatia.MoMoney.Products
{
	internal class IndexXXFormatter : Formatter
	{
		public override string GetRegular()
		{
			return "(XX)";
		}

		public override string Format(Variant value)
		{
			return value.stringValue;
		}

		public override Variant GetValue(string text)
		{
			return new Variant(text);
		}
	}
}
