/*
 * Adds a fixed periodical display on fixed end brackets, with a .10A suffix on the code.
 */
using Tortatia.MoParts;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor {
	public class LPF : ShelfAssembly {

		public override string GetProduct() {
			// Unlike the other fixed-format codes, this one uses Depth - 1, so a depth of 12 is
			// fixed as 11.
			return BOM.Format("AEPF.{0:8TH}.{1:8TH}.10A", GenericService.Fix(Width), GenericService.Fix(Depth - 1));
		}

		protected override void Build() {
			base.Build();
			
			// The display is 10 tall and placed at Depth - 0.3, with -0.4 and -33 after it.
			Add(new PartReference(new FixedPeriodicalDisplay(), RealWidth, 0, 10, Depth - 0.3f, Offset, -0.4f, 0, -33, 0));

			Add(new PartReference(new FixedEndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));

			Add(new PartReference(new FixedEndBracket(), 0, Depth, 6, 0, (Width - Offset) + 0.375f, 0, 0, 0, 0));

		}

	}
}
