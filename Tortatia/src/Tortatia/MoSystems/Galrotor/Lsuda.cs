/*
 * Defines a universal display tilted by -35 between two end brackets, the LSUD23A layout with a
 * different setback and angle.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class LSUDA : ShelfAssembly
    {
      public override string GetProduct()
	   {
            return BOM.Format("AEUD.{0:8TH}.{1:8TH}A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

		protected override void Build()
        {
            base.Build();
            
            // Depth - 3.75 places the display 3.75 short of Depth; with Depth 11 that gives 7.25.
            Add(new PartReference(new UniversalDisplay(), RealWidth, 0f, 0, Depth - 3.75f, Offset, 0, 0, -35, 0));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Width - Offset + 0.375f, 0, 0, 0, 0));
        }
    }
}
