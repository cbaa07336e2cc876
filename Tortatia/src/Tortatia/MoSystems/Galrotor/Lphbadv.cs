/*
 * Defines a raised assembly with a slotted shelf, a periodical display tilted by -51, two base end
 * brackets and a kick strip.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class LPHBADV : ShelfAssembly
    {
        public override string GetProduct()
		{
            return BOM.Format("AEPHCB.{0:8TH}.{1:8TH}-140A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

		protected override void Build()
        {
            base.Build();

            Add(new PartReference(new SlottedShelf(), RealWidth, Depth, 0.75f, 0f, Offset, 3f, 0, 0, 0));
            // The display sits 1 past Depth, and its sixth argument 6.5 is 3 more than the 3.5 in
            // LSPHADV, the same lift the shelf gets here (3 vs 0).
            Add(new PartReference(new PeriodicalDisplay(), RealWidth, 0, 14, Depth + 1f, Offset, 6.5f, 0, -51, 0));
            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));
            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, Width - Offset + 0.375f, 0, 0, 0, 0));
            Add(new PartReference(new KickStrip(), RealWidth, 0, 3, Depth - 0.875f, Offset, 0, 0, 0, 0));
        }
    }
}
