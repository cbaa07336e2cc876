/*
 * Defines LSPHA's shelf, display and end brackets plus one plexiglass panel spanning the full
 * RealWidth at the display's -31 tilt.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class LSPHAP : ShelfAssembly
    {
        public override string GetProduct()
		{
            return BOM.Format("AEPH.{0:8TH}.{1:8TH}-140PA", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

		protected override void Build()
        {
            base.Build();

            Add(new PartReference(new PlainShelf(), RealWidth, Depth, 0.75f, 0, Offset, 0.000f, 0, 0, 0));
            Add(new PartReference(new PeriodicalDisplay(), RealWidth, 0, 14f, Depth + 0.0485f, Offset, -0.069f, 0, -31, 0));
            // The panel's fourth and sixth arguments, Depth + 0.857 and 0.446, lie 0.8085 and
            // 0.515 beyond the display's own Depth + 0.0485 and -0.069.
            Add(new PartReference(new Plexiglass(), RealWidth, 0, 14f, Depth + 0.857f, Offset, 0.446f, 0, -31, 0));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0f, 0f));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Width - Offset + 0.375f, 0, 0, 0f, 0f));
        }
    }
}
