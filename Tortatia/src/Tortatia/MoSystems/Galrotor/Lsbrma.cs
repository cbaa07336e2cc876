/*
 * Defines a plain shelf with a hinged periodical display, 12 in the third argument and tilted by
 * -31, between two end brackets.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class LSBRMA : ShelfAssembly
    {
        public override string GetProduct()
		{
            return BOM.Format("AEBRM.{0:8TH}.{1:8TH}-120L14A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

		protected override void Build()
        {
            base.Build();

            Add(new PartReference(new PlainShelf(), RealWidth, Depth, 0.75f, 0, Offset, 0.000f, 0, 0, 0));
            // The placement repeats LSPHA's display (Depth + 0.0485, -0.069, -31). Only the part
            // type and 12 instead of 14 differ.
            Add(new PartReference(new HingedPeriodicalDisplay(), RealWidth, 0, 12, Depth + 0.0485f, Offset, -0.069f, 0, -31, 0));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Width - Offset + 0.375f, 0, 0, 0, 0));
        }
    }
}
