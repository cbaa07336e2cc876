/*
 * Defines a multi-tier shelf between two end brackets, named from width and depth.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoParts;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class LTTSA : ShelfAssembly
    {
        public override string GetProduct()
		{
            // Width 36 and Depth 11 give L3612TTSA. Each value is padded to two digits, and Width
            // is not floored here.
            return string.Format("L{0:00}{1:00}TTSA", Width, Depth + 1);
		}
        
        protected override void Build()
        {
            base.Build();

            Add(new PartReference(new MultiTierShelf(), RealWidth, Depth, 0f, 0, Offset, 0, 0, 0, 0));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Offset, 0, 0, 0, 0));
            Add(new PartReference(new EndBracket(), 0, Depth, 6, 0, Width - Offset + 0.375f, 0, 0, 0, 0));
        }
    }
}
