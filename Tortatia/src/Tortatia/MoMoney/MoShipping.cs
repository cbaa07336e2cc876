/*
 * Computes the shipping-related charges of an order: freight, a flat pick-up fee chosen by the
 * leader's country and province, and a packaging fee charged as a percentage of the net price.
 * GetCountryState turns an address into a pair of country and state codes, and that pair is looked
 * up in static tables. CountryStateFee names the fee product, PickupFeeLines gives that product's
 * amount, and CountryStateByLand selects the lower packaging rate. Callers set ShippingMethod,
 * both addresses, TortatiaFreightCost and NetPriceAndSteelSurcharge before asking for amounts.
 * Nothing is cached, so each call reads the current property values. ShippingMethodHelper pairs
 * shipping methods with display labels.
 */
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;

namespace Tortatia.MoMoney {
	public class ShippingAndHandling {
		public enum ShippingMethodEnum
		{
			Tortatia,
			Pickup,
		}

		public class FeeLine {
			public string Product { get; set; }
			public string Description { get; set; }
			public double Amount { get; set; }
		}

		/// <summary>
		/// Holds one entry per fee product. GetPickupFees matches on Product, so a product named in
		/// CountryStateFee but missing here produces no fee line.
		/// </summary>
		static FeeLine[] PickupFeeLines = new FeeLine[]
		{
			new FeeLine{ Product = PickupFeeQuebec, Description = "Frais de ramassage (clients du Québec)", Amount = 100 },
			new FeeLine{ Product = PickupFeeCanada, Description = "Pick up fee (Canada customers outside Quebec)", Amount = 250 },
			new FeeLine{ Product = PickupFeeUnitedStates, Description = "Pick up fee (USA customers)", Amount = 500 },
			new FeeLine{ Product = PickupFeeMexico, Description = "Pick up fee (Mexico)", Amount = 500 },
			new FeeLine{ Product = PickupFeeInternational, Description = "Pick up fee (INTL customers)", Amount = 2000 },
		};

		public const string PickupFeeQuebec = "FRAIS DE RAMASSAGE QC";
		public const string PickupFeeCanada = "PICK UP FEE CA";
		public const string PickupFeeUnitedStates = "PICK UP FEE USA";
		public const string PickupFeeMexico = "PICK UP FEE MEXICO";
		public const string PickupFeeInternational = "PICK UP FEE INTL";

		/// <summary>
		/// Keyed by the country and state codes that GetCountryState produces. The US territories
		/// and HI map to the international fee. The MX entry with an empty state matches only when
		/// the address's state resolves to no code.
		/// </summary>
		static (string country, string state, string product)[] CountryStateFee = new (string country, string state, string product)[]
		{
				("CA", "NB", PickupFeeCanada),
				("CA", "NL", PickupFeeCanada),
				("CA", "NS", PickupFeeCanada),
				("CA", "PE", PickupFeeCanada),
				("CA", "QC", PickupFeeQuebec),
				("CA", "ON", PickupFeeCanada),
				("CA", "AB", PickupFeeCanada),
				("CA", "BC", PickupFeeCanada),
				("CA", "MB", PickupFeeCanada),
				("CA", "NT", PickupFeeCanada),
				("CA", "NU", PickupFeeCanada),
				("CA", "SK", PickupFeeCanada),
				("CA", "YT", PickupFeeCanada),
				("US", "AS", PickupFeeInternational),
				("US", "GU", PickupFeeInternational),
				("US", "MP", PickupFeeInternational),
				("US", "PR", PickupFeeInternational),
				("US", "UM", PickupFeeInternational),
				("US", "VI", PickupFeeInternational),
				("US", "HI", PickupFeeInternational),
				("US", "IA", PickupFeeUnitedStates),
				("US", "IL", PickupFeeUnitedStates),
				("US", "IN", PickupFeeUnitedStates),
				("US", "KS", PickupFeeUnitedStates),
				("US", "MI", PickupFeeUnitedStates),
				("US", "MN", PickupFeeUnitedStates),
				("US", "MO", PickupFeeUnitedStates),
				("US", "ND", PickupFeeUnitedStates),
				("US", "NE", PickupFeeUnitedStates),
				("US", "OH", PickupFeeUnitedStates),
				("US", "SD", PickupFeeUnitedStates),
				("US", "WI", PickupFeeUnitedStates),
				("US", "CO", PickupFeeUnitedStates),
				("US", "MT", PickupFeeUnitedStates),
				("US", "UT", PickupFeeUnitedStates),
				("US", "WY", PickupFeeUnitedStates),
				("US", "CT", PickupFeeUnitedStates),
				("US", "MA", PickupFeeUnitedStates),
				("US", "ME", PickupFeeUnitedStates),
				("US", "NH", PickupFeeUnitedStates),
				("US", "NJ", PickupFeeUnitedStates),
				("US", "NY", PickupFeeUnitedStates),
				("US", "PA", PickupFeeUnitedStates),
				("US", "RI", PickupFeeUnitedStates),
				("US", "VT", PickupFeeUnitedStates),
				("US", "AK", PickupFeeUnitedStates),
				("US", "ID", PickupFeeUnitedStates),
				("US", "OR", PickupFeeUnitedStates),
				("US", "WA", PickupFeeUnitedStates),
				("US", "AL", PickupFeeUnitedStates),
				("US", "AR", PickupFeeUnitedStates),
				("US", "DC", PickupFeeUnitedStates),
				("US", "DE", PickupFeeUnitedStates),
				("US", "FL", PickupFeeUnitedStates),
				("US", "GA", PickupFeeUnitedStates),
				("US", "KY", PickupFeeUnitedStates),
				("US", "LA", PickupFeeUnitedStates),
				("US", "MD", PickupFeeUnitedStates),
				("US", "MS", PickupFeeUnitedStates),
				("US", "NC", PickupFeeUnitedStates),
				("US", "SC", PickupFeeUnitedStates),
				("US", "TN", PickupFeeUnitedStates),
				("US", "VA", PickupFeeUnitedStates),
				("US", "WV", PickupFeeUnitedStates),
				("US", "AZ", PickupFeeUnitedStates),
				("US", "NM", PickupFeeUnitedStates),
				("US", "OK", PickupFeeUnitedStates),
				("US", "TX", PickupFeeUnitedStates),
				("US", "CA", PickupFeeUnitedStates),
				("US", "NV", PickupFeeUnitedStates),
				("MX", "", PickupFeeMexico),
		};

		/// <summary>
		/// Country and state pairs that get the 1.5% packaging rate in GetPackagingFeesAmount.
		/// Every other pair, including unresolved empty codes, gets 2%.
		/// </summary>
		static (string country, string state)[] CountryStateByLand = new (string country, string state)[]
		{
				("CA", "NB"),
				("CA", "NL"),
				("CA", "NS"),
				("CA", "PE"),
				("CA", "QC"),
				("CA", "ON"),
				("CA", "AB"),
				("CA", "BC"),
				("CA", "MB"),
				("CA", "NT"),
				("CA", "NU"),
				("CA", "SK"),
				("CA", "YT"),
				("US", "IA"),
				("US", "IL"),
				("US", "IN"),
				("US", "KS"),
				("US", "MI"),
				("US", "MN"),
				("US", "MO"),
				("US", "ND"),
				("US", "NE"),
				("US", "OH"),
				("US", "SD"),
				("US", "WI"),
				("US", "CO"),
				("US", "MT"),
				("US", "UT"),
				("US", "WY"),
				("US", "CT"),
				("US", "MA"),
				("US", "ME"),
				("US", "NH"),
				("US", "NJ"),
				("US", "NY"),
				("US", "PA"),
				("US", "RI"),
				("US", "VT"),
				("US", "AK"),
				("US", "ID"),
				("US", "OR"),
				("US", "WA"),
				("US", "AL"),
				("US", "AR"),
				("US", "DC"),
				("US", "DE"),
				("US", "FL"),
				("US", "GA"),
				("US", "KY"),
				("US", "LA"),
				("US", "MD"),
				("US", "MS"),
				("US", "NC"),
				("US", "SC"),
				("US", "TN"),
				("US", "VA"),
				("US", "WV"),
				("US", "AZ"),
				("US", "NM"),
				("US", "OK"),
				("US", "TX"),
				("US", "CA"),
				("US", "NV"),
				("MX", ""),
		};

		public ShippingMethodEnum ShippingMethod { get; set; }
		public double TortatiaFreightCost { get; set; }
		public Address LeaderAddress { get; set; }
		public Address ShippingAddress { get; set; }

		/// <summary>
		/// Base amount that GetPackagingFeesAmount multiplies by the packaging rate.
		/// </summary>
		public double NetPriceAndSteelSurcharge { get; set; }

		/// <summary>
		/// Only the Tortatia method carries a freight charge; Pickup and any other value cost
		/// nothing.
		/// </summary>
		public double GetFreightCost() {
			switch (ShippingMethod) {
			case ShippingMethodEnum.Tortatia: return TortatiaFreightCost;
			case ShippingMethodEnum.Pickup: return 0;
			default: return 0;
			}
		}

		public string GetPickupFeeProduct() {
			// Pickup fees follow the leader's address, whereas the packaging rate follows the
			// shipping address.
			var (country, state) = GetCountryState(LeaderAddress);
			var fee = CountryStateFee.FirstOrDefault(x => x.country == country && x.state == state);
			// When nothing matches, the default tuple has a null product, so any unlisted pair,
			// including empty codes, falls back to PickupFeeInternational.
			return string.IsNullOrEmpty(fee.product)? PickupFeeInternational : fee.product;
		}

		/// <summary>
		/// Converts the country description to its code, then finds the province or state whose
		/// description matches within that country. Missing matches become empty strings, so the
		/// pair compares directly against the string tuples in the tables.
		/// </summary>
		static (string country,string state) GetCountryState(Address address) {
			var countryCode = Country.FromDescription(address.Country)?.Code;
			var state = ProvinceState.All.FirstOrDefault(x => x.Country == countryCode && x.Description == address.State);
			return (countryCode??string.Empty, state?.Code??string.Empty);
		}

		public FeeLine[] GetPickupFees() {
			switch (ShippingMethod) {
			// Only shipping by Tortatia skips the fee; Pickup and any other enum value fall
			// through to the lookup.
			case ShippingMethodEnum.Tortatia: return Array.Empty<FeeLine>();
			}

			var productName = GetPickupFeeProduct();
			var item = PickupFeeLines.FirstOrDefault(x => x.Product == productName);
			// Returns at most one line, or an empty array when the product has no entry in
			// PickupFeeLines.
			return item==null?Array.Empty<FeeLine>():new FeeLine[] { item };
		}

		public double GetPickupFeesAmount() {
			// Returns 0 when there is no fee line, otherwise that line's amount. For example, a
			// leader address resolving to ("CA", "ON") maps to PickupFeeCanada and gives 250.
			return GetPickupFees().Select(x=>x.Amount).DefaultIfEmpty(0).Sum();
		}

		public double GetPackagingFeesAmount() {
			var (country, state) = GetCountryState(ShippingAddress);
			// Example: a net price of 1000.00 gives 15.00 for a listed pair and 20.00 otherwise. A
			// net price of 1234.567 at 1.5% gives 18.518505, which rounds to 18.52.
			var rate = CountryStateByLand.Contains((country, state)) ? 0.015 : 0.02;
			return Math.Round(NetPriceAndSteelSurcharge * rate, 2);
		}
	}

	public static class ShippingMethodHelper {
		/// <summary>
		/// Builds a new array on every call, pairing each method with its display label.
		/// </summary>
		public static (ShippingMethodEnum shippingMethod,string text)[] GetChoices() {
			return new (ShippingMethodEnum, string)[] {
				(ShippingMethodEnum.ShippedByTortatia, "Shipped by Tortatia"), 
				(ShippingMethodEnum.PickupByCustomer, "Pickup by Customer")
			};
		}
		public static string GetShippingMethodText(ShippingMethodEnum shippingMethod)
		{
			var item = GetChoices().Where(x => x.shippingMethod == shippingMethod).FirstOrDefault();
			// A method missing from the choices yields the default tuple, whose text is null, so
			// "???" is returned.
			return item.text ?? "???";
		}
	}
}
