/*
 * Looks up countries in the shared All array by code or by description. An unknown input becomes
 * an ad-hoc international entry instead of null.
 */
using System;
using System.Linq;
using Foundation;

namespace Tortatia.MoMoney
{
    public class Country
    {
        public string Code;
        public string Currency;
        public string Description;
        public string Discount;

        /// <summary>
        /// Public and empty at start, so lookups see whatever array has been assigned. Until then,
        /// every lookup takes the fallback.
        /// </summary>
        public static Country[] All = Array.Empty<Country>();

        public static Country FromCode(string code)
        {
            var country = All.FirstOrDefault(x => x.Code == code);
            return country ?? CreateInternationalCountry(code);
        }

        public static Country FromDescription(string description)
        {
            // Description matching ignores case, unlike the exact match in FromCode.
            var country = All.FirstOrDefault(x => string.Compare(x.Description, description, StringComparison.OrdinalIgnoreCase) == 0);
            return country ?? CreateInternationalCountry(description);
        }

        /// <summary>
        /// Returns a new object on each call and does not add it to All. The input becomes both
        /// Code and Description, with currency USD and discount "IN"; for example, FromCode("XX")
        /// gives Code "XX".
        /// </summary>
        static Country CreateInternationalCountry(string description)
        {
            return new Country { Code = description, Description = description, Currency = "USD", Discount = "IN" };
        }

        public static Choice[] GetChoices()
        {
            return All.Select(x => new Choice(x.Code, x.Description)).ToArray();
        }
    }
}
