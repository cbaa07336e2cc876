/*
 * Defines a slotted shelf with a periodical display set 1 past Depth and tilted by -51, between
 * two end brackets.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class LSPHADV : ShelfAssembly
    {
        public override string GetProduct()
		{
            return BOM.Format("AEPHC.{0:8TH}.{1:8TH}-140A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

		protected override void Build()
        {
            base.Build();

            Add(new PartReference(new SlottedShelf(), RealWidth, Depth, 0.75f, 0, Offset, 0.000f, 0, 0, 0));
            // Compared with LSPHA, the display moves from Depth + 0.0485 to Depth + 1, from -0.069
            // to 3.5, and from -31 to -51.
            Add(new PartReference(new PeriodicalDisplay(), RealWidth, 0, 14f, Depth + 1f, Offset, 3.5f, 0, -51, 0));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Width - Offset + 0.375f, 0, 0, 0f, 0f));
        }
    }
}
