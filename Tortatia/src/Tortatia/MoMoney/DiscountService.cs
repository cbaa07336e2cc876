/*
 * Returns price × (1 − discount), with the two-rate form compounding; for example, 200 with 0.25
 * and then 0.1 gives 135.
 */
namespace Tortatia.MoMoney
{
    public class DiscountService
    {
        public static float GetDiscountedPrice(float price, float discount)
        {
            return price*(1 - discount);
        }

        public static float GetDiscountedPrice(float price, float baseDiscount, float discount)
        {
            price = GetDiscountedPrice(price, baseDiscount);
            price = GetDiscountedPrice(price, discount);
            return price;
        }
    }
}
