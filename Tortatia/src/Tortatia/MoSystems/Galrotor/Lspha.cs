/*
 * Defines a plain shelf with a periodical display placed just past Depth and tilted by -31,
 * between two end brackets.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class LSPHA : ShelfAssembly
    {
        public override string GetProduct()
		{
            return BOM.Format("AEPH.{0:8TH}.{1:8TH}-140L14A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

		protected override void Build()
        {
            base.Build();

            Add(new PartReference(new PlainShelf(), RealWidth, Depth, 0.75f, 0, Offset, 0.000f, 0, 0, 0));
            // Depth + 0.0485 and -0.069 place the display relative to the shelf at 0; LPHBA uses
            // the same values with 3 added to the sixth argument.
            Add(new PartReference(new PeriodicalDisplay(), RealWidth, 0, 14f, Depth + 0.0485f, Offset, -0.069f, 0, -31, 0));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Width - Offset + 0.375f, 0, 0, 0, 0)); 
        }
    }
}
