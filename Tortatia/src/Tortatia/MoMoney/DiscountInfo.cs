/*
 * Looks up discount levels (code, currency, title) in the static All array. It maps a country and
 * state to a level, and turns levels into Choice entries for selection lists. FromCode returns
 * null for any code not in All.
 */
using System.Collections.Generic;
using System.Linq;
using Foundation;
using Utils.AddIns;

namespace Tortatia.MoMoney
{
	public class DiscountInfo
	{
		public static DiscountInfo[] All =
		{
		};

		public string Code;
		public string Currency;
		public string Title;

		public static DiscountInfo FromCode(string code)
		{
			return All.FirstOrDefault(x => x.Code == code);
		}

		/// <summary>
		/// Yields levels in this fixed order, skipping any code that All lacks.
		/// </summary>
		public static IEnumerable<DiscountInfo> GetAllValid()
		{
			var codes = new[]
			{
				"CA_East",
				"CA_Ontario",
				"CA_West",
				"CA_North",
				"US_West",
				"US_Mountain",
				"US_Southwest",
				"US_Midwest",
				"US_Northeast",
				"US_Southeast",
				"US_Northwest",
				"IN",
			};

			foreach (var code in codes)
			{
				var discountInfo = FromCode(code);

				if (discountInfo != null)
					yield return discountInfo;
			}
		}

		public static Choice[] GetChoices()
		{
			return All.Select(x => new Choice(x.Code, x.Title)).ToArray();
		}

		public static Choice[] GetChoices(DiscountInfo discountInfo)
		{
			return new[] {new Choice(discountInfo.Code, discountInfo.Title)};
		}

		/// <summary>
		/// A province/state match wins; an unknown country falls back to "IN"; a known country
		/// whose code is not in All gives null.
		/// </summary>
		public static DiscountInfo GetDiscount(string country, string state)
		{
			var provinceState = ProvinceState.FromCountryState(country, state);

			if (provinceState != null)
				return FromCode(provinceState.Discount);

			var countryInfo = Country.FromCode(country);

			if (countryInfo == null)
				return International();

			return FromCode(countryInfo.Discount);
		}

		public static DiscountInfo International()
		{
			return FromCode("IN");
		}
	}
}
