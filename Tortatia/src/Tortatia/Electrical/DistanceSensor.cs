/*
 * Builds and prices the parts list for aisle distance sensors. Configure walks the system's aisle
 * entries and, for each mobile carriage next to an aisle, adds a sensor kit and a side-specific
 * wire to Products. Calculate rebuilds that list, prices each part, then adds one shared item.
 */
using System.Collections.Generic;
using MoDraw;
using Tortatia.Mobile;
using Tortatia.Utilities;

namespace Tortatia.Electrical
{
	public class DistanceSensor : Product
	{
		enum Side
		{
			Left,
			Right
		}

		public MobileSystem MobileSystem { get; set; }
		public List<Product> Products { get; set; }
		public AisleEntries AisleEntries { get; set; }

		public DistanceSensor()
		{
			Products = new List<Product>();
		}

		public static DistanceSensor Create(MobileSystem system)
		{
			return new DistanceSensor
			{
				MobileSystem = system
			};
		}

		public override void Configure()
		{
			Products.Clear();
			AisleEntries = new AisleEntries(MobileSystem);
			// The carriage on an entry's left gets the Right-side wire part, and the one on its
			// right gets the Left-side part.
			foreach (AisleEntry entry in AisleEntries)
			{
				ConfigureSensor(entry.Left as Carriage, Side.Right);
				ConfigureSensor(entry.Right as Carriage, Side.Left);
			}
		}

		private void ConfigureSensor(Carriage carriage, Side carriageSide)
		{
			// Null when that side is empty or is not a Carriage, because the `as` cast fails;
			// fixed carriages are skipped below.
			if (carriage == null)
			{
				return;
			}
			if (carriage.IsMobile)
			{
				ConfigureSensorMobile();
				ConfigureSensorWire(carriage, carriageSide);
			}
		}

		private void ConfigureSensorMobile()
		{
			Products.Add(CustomProduct.Create("EPSDMKIT-02"));
		}

		private void ConfigureSensorWire(Carriage carriage, Side carriageSide)
		{
			// The length comes from half the carriage length, passed with a step of 120 to
			// Utility.GetIncrementalValue.
			double wireLength = Utility.GetIncrementalValue(carriage.Length / 2, 120d);
			switch (carriageSide)
			{
				case Side.Left:
					Products.Add(Wire.Create("EWPSDM.J71J71.{0}", wireLength));
					break;
				case Side.Right:
					Products.Add(Wire.Create("EWPSDM.J72J72.{0}", wireLength));
					break;
			}
		}

		public override void Calculate(Quote quote)
		{
			Configure();
			foreach (Product product in Products)
			{
				product.Calculate(quote);
			}
			// Added through AddProductUnique after the loop, so it is added even when Products is
			// empty.
			quote.AddProductUnique("ETEMPADS-02");
		}

	}
}
