/*
 * Defines a plain shelf carried by two canopy brackets, with a product code from width and from
 * depth plus one.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class LUA : ShelfAssembly
    {
        public override string GetProduct()
		{
            return BOM.Format("L{0:8TH}.{1:8TH}UA", GenericService.Fix(Width), GenericService.Fix(Depth + 1));
		}

		protected override void Build()
        {
            base.Build();

            Add(new PartReference(new PlainShelf(), RealWidth, Depth, 0.75f, 0, Offset, 0f, 0, 0f, 0f));
            Add(new PartReference(new CanopyBracket(), 0, Depth, 6, 0, Offset, 0.75f, 0, 0f, 0f));
            // The right canopy bracket sits at Width - Offset + 0.105, not the + 0.375 end
            // brackets use; both brackets take 0.75, the shelf's thickness, as their sixth
            // argument.
            Add(new PartReference(new CanopyBracket(), 0, Depth, 6, 0, Width - Offset + 0.105f, 0.75f, 0, 0f, 0f));
        }
    }
}
