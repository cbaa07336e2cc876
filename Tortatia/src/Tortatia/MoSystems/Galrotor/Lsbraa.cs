/*
 * Defines an assembly of a back shelf and a shelf between two end brackets, with both shelf parts
 * given -5.1 in the eighth argument.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class LSBRAA : ShelfAssembly
    {
        public override string GetProduct()
		{
            return BOM.Format("AEBRA.{0:8TH}.{1:8TH}A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}
		
		protected override void Build()
        {
            base.Build();

            // The back part is given zero depth and height, while the shelf gets Depth and 0.75.
            // Both start at Offset and span RealWidth.
            Add(new PartReference(new BackShelfBRA(), RealWidth, 0, 0, 0, Offset, 0, 0, -5.1f, 0));
            Add(new PartReference(new ShelfBRA(), RealWidth, Depth, 0.75f,  0, Offset, 0, 0, -5.1f, 0));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Width - Offset + 0.375f, 0, 0, 0, 0));
        }
    }
}
