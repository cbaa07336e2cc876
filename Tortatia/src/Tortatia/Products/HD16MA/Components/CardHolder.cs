/*
 * Adds card holders to the quote: two when DualAccess is set, otherwise one. The part number is
 * the same either way.
 */
using MoDraw;
using Tortatia.MoMoney;

namespace Tortatia.Products.HD16MA.Components
{
	public class CardHolder : Product
	{
		public bool DualAccess { get; set; }

		public override void Calculate(BOM quote)
		{
			if (DualAccess)
			{
				quote.AddProduct(2, "C16.130.011", "");
			}
			else
			{
				quote.AddProduct(1, "C16.130.011", "");
			}
		}
	}
}
