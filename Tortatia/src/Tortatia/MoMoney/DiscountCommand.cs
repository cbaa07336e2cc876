/*
 * Applies fractional discounts to a price, with the two-rate form chaining them; for example, 100
 * with 0.1 and then 0.2 gives 72.
 */
namespace Tortatia.MoMoney
{
	public class DiscountCommand
	{
		public static float Discounted(float price, float discount)
		{
			return price - price*discount;
		}

		public static float Discounted(float price, float discountBase, float discount)
		{
			return Discounted(Discounted(price, discountBase), discount);
		}
	}
}
