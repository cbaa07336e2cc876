/*
 * Draws a tray with a flat base, four thin walls and evenly spaced dividers; SetSize fixes its
 * depth at 11 and height at 2.
 */
using Foundation.Drawing3D;

using Tortatia.MoDraw;
using Tortatia.MoParts;

using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class CassetteDisplayShelf : Part
    {
        public override void Render(IDrawer3D G3D){
            G3D.DrawCube(0, 0, 0, Depth, Width, 0);
            G3D.DrawCube(0, 0, 0, Depth, 0.1f, Height);
            G3D.DrawCube(0, Width - 0.1f, 0, Depth, 0.1f, Height);
            G3D.DrawCube(0, 0, 0, 0.1f, Width, Height);
            G3D.DrawCube(Depth - 0.1f, 0, 0, 0.1f, Width, Height);
            // Draw Dividers
            for (float i = 5.5f; i <= Width; i += 5) {
                // Dividers fall every 5 from 5.5 while within Width; Width 24 gives 5.5, 10.5,
                // 15.5 and 20.5.
                G3D.DrawCube(0.1f, i, 0, Depth - 0.2f, 0, Height);
            }
        }
        
        public override void SetSize(float Width, float Depth, float Height){
            base.SetSize(Width, 12 - 1, 2);
        }
    }
}
