/*
 * Represents a bar that draws itself directly as a single box. Build adds no parts.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class LRX : ShelfAssembly
    {
        public override string GetProduct()
        {
            return BOM.Format("L{0:8TH}RX", GenericService.Fix(Width));
        }

        public override void Render(IDrawer3D G3D)
        {
            // RealWidth and Offset are computed locally: Width 36 gives RealWidth 35.3125 and
            // Offset 0.34375, leaving equal margins on both sides.
            float RealWidth = Width - 0.6875f;
            float Offset = (Width - RealWidth) / 2;

            G3D.DrawCube(0, Offset, 0, 0, RealWidth, 3);
        }

        protected override void Build()
        {
        }
    }
}
