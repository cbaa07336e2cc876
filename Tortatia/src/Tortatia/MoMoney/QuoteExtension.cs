namespace Tortatia.MoMoney {
	using global::MoDraw;
	/// <summary>
	/// Merges calculated quotes into a bill of materials; counterpart to the product-only overload
	/// below.
	/// </summary>
	public static class QuoteExtension {
		public static void Append(this BOM mainQuote, Quote quote) {
			// Finish runs before the line lists are read, so both loops see the finished quote.
			quote.Finish();
			foreach(QuoteLine line in quote.NonUniqueLines) {
				mainQuote.SetSystemName(line.System);
				// AllowZero lines are added as NoCharge material instead of Normal, which the BOM
				// keeps even at a zero count; quantity is truncated to int.
				mainQuote.AddProduct((int)line.Quantity, line.Product, "", line.Color, line.AllowZero ? Material.MaterialEnum.NoCharge: Material.MaterialEnum.Normal);
			}
			foreach(QuoteLine line in quote.UniqueLines) {
				// Unique lines never reach the bill of materials; they go to the shared
				// CalculateUnique instance.
				CalculateUnique.Instance.AddUnique(line.Product);
			}
		}

		/// <summary>
		/// Labels are set before every added line, so each line carries the same labels.
		/// </summary>
		public static void Append(this BOM mainQuote, Product product, params string[] labels) {
			Quote quote = new Quote();
			product.Calculate(quote);
			quote.Finish();
			foreach(QuoteLine line in quote.NonUniqueLines) {
				mainQuote.SetLabels(labels);
				mainQuote.AddProduct((int)line.Quantity, line.Product, "", line.Color);
			}
		}
	}
}
