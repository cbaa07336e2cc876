/*
 * Turns a discount code into its display name from the provider's list, returning the code itself
 * when there is no entry or the name is empty.
 */
using System.Linq;

namespace Tortatia.MoMoney
{
    public class DiscountName
    {
        public string Code   { get; set; }
        public string Name { get; set; }

        public static string GetDescription(string code)
        {
            var discountName = MoMoneyProvider.Instance.GetDiscountNames().FirstOrDefault(name => name.Code == code);

            if (discountName != null && !string.IsNullOrEmpty(discountName.Name))
                return discountName.Name;

            return code;
        }
    }
}
