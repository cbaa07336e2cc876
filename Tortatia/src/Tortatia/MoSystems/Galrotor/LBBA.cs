/*
 * Builds a browsing box assembly whose code comes from plain two-digit numbers.
 */
using Tortatia.MoParts;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor {
	public class LBBA : ShelfAssembly {

		public override string GetProduct() {
			// Width 36 and Depth 11 give L3612BBA, and the 00 format pads 8 to 08.
			return string.Format("L{0:00}{1:00}BBA", Width, Depth + 1);
		}

		protected override void Build() {
			base.Build();

			// Uses Width, not RealWidth, for the box.
			Add(new PartReference(new BrowsingBox(), Width, Depth, 0, 0, Offset, 0, 0, 0, 0));
		}

	}
}
