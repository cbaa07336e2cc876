/*
 * Draws an X of two black bars, each 0.2 square, across a Width by Height rectangle; SetSize
 * forces the depth to 0.
 */
using System.Drawing;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoParts;
using Utils.Core;

namespace Tortatia.MoSystems.ModulArt
{
    class SwayBrace : Part
    {
        public override void Render(IDrawer3D G3D)
        {
            // Each bar is as long as the rectangle's diagonal: Width 3 and Height 4 give 5.
            var length = MathService.GetDistance(new PointF(0, 0), new PointF(Width, Height));
            G3D.Save();
            G3D.SetMaterial(MoDrawMaterials.Black);
            G3D.Save();
            // One bar leans from the origin and the other from x = Width at the opposite angle;
            // the inner Save and Restore pairs keep each origin to its own bar.
            G3D.SetOrigin(0, 0, 0, 0, MathService.Atan2(Width, Height), 0);
            G3D.DrawCube(-0.1f, -0.1f, 0, 0.2f, 0.2f, length);
            G3D.Restore();
            G3D.Save();
            G3D.SetOrigin(Width, 0, 0, 0, -MathService.Atan2(Width, Height), 0);
            G3D.DrawCube(-0.1f, -0.1f, 0, 0.2f, 0.2f, length);
            G3D.Restore();

            G3D.Restore();
        }

        public override void SetSize(float Width, float Depth, float Height)
        {
            base.SetSize(Width, 0, Height);
        }
    }
}
