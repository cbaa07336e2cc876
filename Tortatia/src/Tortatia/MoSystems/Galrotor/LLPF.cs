/*
 * Fits a fixed periodical display between periodic end brackets, with a .30A suffix on the code.
 */
using Tortatia.MoParts;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor {
	public class LLPF : ShelfAssembly {

		public override string GetProduct() {
			return BOM.Format("AEPLF.{0:8TH}.{1:8TH}.30A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

		protected override void Build() {
			base.Build();
			
			// Depth fills two slots: Depth itself and Depth + 0.5, so 10 gives 10 and 10.5,
			// alongside 3.8 and -64.4.
			Add(new PartReference(new FixedPeriodicalDisplay3(), RealWidth, 0, Depth, Depth + 0.5f, Offset, 3.8f, 0, -64.4f, 0));

			Add(new PartReference(new FixedPeriodicEndBracket(), 0, Depth, 0, 0, Offset, 0, 0, 0, 0));

			Add(new PartReference(new FixedPeriodicEndBracket(), 0, Depth, 0, 0, (Width - Offset) + 0.375f, 0, 0, 0, 0));

		}

	}
}
