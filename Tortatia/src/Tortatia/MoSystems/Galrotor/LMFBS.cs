/*
 * Builds a cassette display shelf between fixed end brackets, with a two-digit code.
 */
using Tortatia.MoParts;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor {
	public class LMFBS : ShelfAssembly {

		public override string GetProduct() {
			// Depth is incremented before formatting, so Width 24 and Depth 9 give L2410MFBS.
			return string.Format("L{0:00}{1:00}MFBS", Width, Depth + 1);
		}

		protected override void Build() {
			base.Build();

			// Its fourth slot is Depth - 7.9, so a depth of 10 gives 2.1; 7.7 and 57 come after
			// it.
			Add(new PartReference(new CassetteDisplayShelf(), RealWidth, Depth, 0, Depth - 7.9f, Offset, 7.7f, 0, 57, 0));

            Add(new PartReference(new FixedEndBracket(), 0, Depth, 0, 0, Offset, 0, 0, 0, 0));

            Add(new PartReference(new FixedEndBracket(), 0, Depth, 0, 0, (Width - Offset) + 0.375f, 0, 0, 0, 0));

        }

	}
}
