/*
 * Pairs a plain shelf with a hinged periodical display on base brackets and a kick strip. The
 * product code adds a fixed -120L14A suffix.
 */
using Tortatia.MoParts;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor {
	public class LBRMBSA : ShelfAssembly {

		public override string GetProduct() {
			return BOM.Format("AEBRMB.{0:8TH}.{1:8TH}-120L14A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

        protected override void Build() {
            base.Build();

            Add(new PartReference(new PlainShelf(), RealWidth, Depth, 0.75f, 0, Offset, 3, 0, 0, 0));

            // The display is 12 tall and placed at Depth + 0.0485, with 2.931 and -31 in later
            // slots; HingedPeriodicalDisplay replaces the zero depth with 0.75.
            Add(new PartReference(new HingedPeriodicalDisplay(), RealWidth, 0, 12, Depth + 0.0485f, Offset, 2.931f, 0, -31.0f, 0));

            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));

            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, (Width - Offset) + 0.375f, 0, 0, 0, 0));

            // Same kick strip values as the other base assemblies.
            Add(new PartReference(new KickStrip(), RealWidth, 0, 3, Depth - 0.875f, Offset, 0, 0, 0, 0));

        }

	}
}
