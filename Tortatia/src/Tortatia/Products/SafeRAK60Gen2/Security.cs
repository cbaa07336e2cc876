/*
 * Adds a SafeRAK system's wiring to a quote under the Electrical / Wires category. It orders one
 * fixed cable, one cable from the first mobile carriage, and one cable between each adjacent pair
 * of carriages.
 */
using Foundation.Drawing;
using Tortatia.MoDraw;
using MoDraw;
using System.Collections.Generic;

namespace Tortatia.Products.SafeRAK60Gen2
{
	public class Security : Product {
		public SafeRAK60Gen2 SafeRAK { get; set; }

		public static Security Create(SafeRAK60Gen2 safeRAK) {
			return new Security {
				SafeRAK = safeRAK
			};
		}

		public override void Calculate(Quote quote) {
			quote.Save();
			quote.SetCategory("Electrical / Wires");
			List<MobileCarriage> mobileCarriages = SafeRAK.GetMobileCarriages();
			quote.AddProduct(1, "SR32.EW.CBL01.200");

			// With no carriages, only the fixed cable is added.
			if (mobileCarriages.Count >= 1)
				CalculateWireFirst(quote, mobileCarriages[0]);

			if (mobileCarriages.Count >= 2) {
				// n carriages give n - 1 connecting cables; the loop stops one short so that
				// carriageB always exists.
				for (int i = 0; i < mobileCarriages.Count - 1; i++) {
					MobileCarriage carriageA = mobileCarriages[i];
					MobileCarriage carriageB = mobileCarriages[i + 1];
					CalculateWireBetween(quote, carriageA, carriageB);
				}
			}

			quote.Restore();
		}

		private void CalculateWireFirst(Quote quote, MobileCarriage carriage) {
			// The +24 and -24 cancel, and the 1.1 factor adds 10% to the middle run. The result is
			// divided by 12 and printed as three digits, so 130 / 12 ≈ 10.83 prints "011".
			double dimF = SafeRAK.DimC() + 24.0 + (carriage.DimD() + SafeRAK.GetTotalAisleWidth()) * 1.1 + SafeRAK.DimB() - 24.0;
			quote.AddProduct(1, "SR32.EW.CBL01A.{0:000}", dimF / 12);
		}

		private void CalculateWireBetween(Quote quote, MobileCarriage carriageA, MobileCarriage carriageB) {
			double dimH = 2 * SafeRAK.DimA() + 24.0 + (carriageA.DimE() + SafeRAK.GetTotalAisleWidth() + carriageB.DimD()) * 1.1 + 48.0;
			quote.AddProduct(1, "SR32.EW.CBL101.{0:000}", dimH / 12);
		}
	}
}
