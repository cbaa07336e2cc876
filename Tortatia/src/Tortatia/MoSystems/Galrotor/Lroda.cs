/*
 * Defines a rod assembly of two rod brackets carrying two dowels, with a product code built from
 * depth and, unless the floored width is 36, from width as well.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoParts;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class LRODA : ShelfAssembly
    {
        public override string GetProduct()
        {
            // The local Width hides the property, so both the check and the suffix use the floored
            // value; 36.5 floors to 36 and, with Depth 11, yields L12RODA, while Width 48 yields
            // L12RODA-48.
            float Width = MathService.Floor(this.Width);

            if (Width == 36)
                return string.Format("L{0:00}RODA", Depth + 1);

            return string.Format("L{0:00}RODA-{1:00}", Depth + 1, Width);

        }
        protected override void Build()
        {
            base.Build();

            Add(new PartReference(new RodBracket(), 0, 0, 0, 0, Offset, 0, 0, 0, 0));
            Add(new PartReference(new RodBracket(), 0, 0, 0, 0, Width - Offset + 0.375f, 0, 0, 0, 0));
            Add(new PartReference(new Dowel(), RealWidth, 0, 0, 6.17f, Offset, 4.03f, 0, 0, 0));
            Add(new PartReference(new Dowel(), RealWidth, 0, 0, 8.48f, Offset, 5.38f, 0, 0, 0));
        }
    }
}
