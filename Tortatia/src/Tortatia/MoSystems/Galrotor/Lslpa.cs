/*
 * Defines a plain shelf with -2 in its eighth argument, set between two low end brackets whose
 * third argument is 4 rather than the 6 the end brackets in the other assemblies receive.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class LSLPA : ShelfAssembly
    {
		public override string GetProduct()
		{
            return BOM.Format("AELP.{0:8TH}.{1:8TH}A", GenericService.Fix(Width), GenericService.Fix(Depth));
		}

		protected override void Build()
        {
            base.Build();

            Add(new PartReference(new PlainShelf(), RealWidth, Depth, 0.75f, 0, Offset, 0, 0, -2, 0));
            Add(new PartReference(new LowEndBracket(), 0, Depth, 4, 0, Offset, 0, 0, 0, 0));
            Add(new PartReference(new LowEndBracket(), 0, Depth, 4, 0, Width - Offset + 0.375f, 0, 0, 0, 0));
        }
    }
}
