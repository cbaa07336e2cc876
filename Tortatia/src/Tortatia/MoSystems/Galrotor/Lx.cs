/*
 * Represents a bar drawn directly as a single box. Its product code is L plus the two-digit width,
 * and Build adds no parts.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class LX : ShelfAssembly
    {
        public override string GetProduct()
        {
            return string.Format("L{0:00}X", Width);
        }

        public override void Render(IDrawer3D G3D)
        {
            // Width 48 gives RealWidth 47.3125 and Offset 0.34375 on each side.
            float RealWidth = Width - 0.6875f;
            float Offset = (Width - RealWidth) / 2;

            G3D.DrawCube(0, Offset, 0, 0, RealWidth, 3);
        }

        protected override void Build()
        {
        }
    }
}
