/*
 * Serves material and discount data on the server. Materials are built from item requests through
 * one MoMoneyService per call, while discounts and the TAUX parameter are read from the database
 * singletons.
 */
namespace Tortatia.MoMoney {
	using System;
	using System.Linq;

	using Tortatia.MoMoney.Products;

	public class ServerMoMoneyProvider : IMoMoneyProvider {
		public Material[] GenerateMaterial(string project, string country, string language, ItemRequest[] requests) {
			var service = new MoMoneyService(country, language);
			// Requests whose CreateMaterial returns null are dropped, so the result can be shorter
			// than requests and lose index alignment with them.
			return requests.Select(item => item.CreateMaterial(service)).Where(material => material != null).ToArray();
		}

		public DiscountDate[] GetDiscountDates(DateTime lastModified) => MoProductDB.Instance.GetDiscountDates(lastModified);

		public DiscountUnit[] GetDiscounts(DateTime lastModified) => MoProductDB.Instance.GetDiscounts(lastModified);

		public DiscountName[] GetDiscountNames() => MoProductDB.Instance.GetDiscountNames();

		public float GetTaux() => MoMoneyDB.Instance.GetParameter("TAUX");

	}
}
