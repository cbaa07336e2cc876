/*
 * Defines the LSPHAP layout with its single plexiglass panel split into two half-width panels
 * placed end to end.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class LSPHAP2 : ShelfAssembly
    {
        public override string GetProduct()
		{
            return BOM.Format("AEPH.{0:8TH}.{1:8TH}-140P2A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

		protected override void Build()
        {
            base.Build();

            Add(new PartReference(new PlainShelf(), RealWidth, Depth, 0.75f, 0, Offset, 0.000f, 0, 0, 0));
            Add(new PartReference(new PeriodicalDisplay(), RealWidth, 0, 14f, Depth + 0.0485f, Offset, -0.069f, 0, -31, 0));
            // Both halves are RealWidth / 2 wide, and the second starts at Offset + RealWidth / 2;
            // for a RealWidth of 30 they start at Offset and Offset + 15 and together cover the
            // full width.
            Add(new PartReference(new Plexiglass(), RealWidth / 2, 0, 14f, Depth + 0.857f, Offset, 0.446f, 0, -31, 0));
            Add(new PartReference(new Plexiglass(), RealWidth / 2, 0, 14f, Depth + 0.857f, Offset + RealWidth / 2, 0.446f, 0, -31, 0));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Width - Offset + 0.375f, 0, 0, 0, 0));
        }
    }
}
