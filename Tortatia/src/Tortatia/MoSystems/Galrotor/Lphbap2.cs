/*
 * Defines LPHBAP's layout plus two plexiglass panels, each half the shelf width, laid side by side
 * at the display's -31 tilt.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class LPHBAP2 : ShelfAssembly
    {
        public override string GetProduct()
		{
            return BOM.Format("AEPHB.{0:8TH}.{1:8TH}-140P2A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

		protected override void Build()
        {
            base.Build();

            Add(new PartReference(new PlainShelf(), RealWidth, Depth, 0.75f, 0, Offset, 3.000f, 0, 0, 0));
            Add(new PartReference(new PeriodicalDisplay(), RealWidth, 0, 14f, Depth + 0.0485f, Offset, 2.931f, 0, -31, 0));
            // Each panel is RealWidth / 2 wide, and the second starts at Offset + RealWidth / 2,
            // so they abut: for a RealWidth of 36 they start at Offset and Offset + 18. Their
            // sixth argument 3.446 is 3 more than the 0.446 used in LSPHAP2.
            Add(new PartReference(new Plexiglass(), RealWidth / 2, 0, 14f, Depth + 0.857f, Offset, 3.446f, 0, -31, 0));
            Add(new PartReference(new Plexiglass(), RealWidth / 2, 0, 14f, Depth + 0.857f, Offset + RealWidth / 2, 3.446f, 0, -31, 0));
            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));
            Add(new PartReference(new BaseEndBracket(), 0, Depth, 6, 0, Width - Offset + 0.375f, 0, 0, 0, 0));
            Add(new PartReference(new KickStrip(), RealWidth, 0, 3, Depth - 0.875f, Offset, 0, 0, 0, 0));
        }
    }
}
