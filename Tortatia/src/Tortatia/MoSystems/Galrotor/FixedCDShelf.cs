/*
 * Draws a fixed CD shelf from cubes: a 0.1 thick base, walls 4.9 high, a front panel split into a
 * 2.5 high lower part and a 1 high strip at z 4, and six dark bars.
 */
using Foundation.Drawing3D;

using Tortatia.MoDraw;
using Tortatia.MoParts;

using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class FixedCDShelf : Part
    {
        public override void Render(IDrawer3D G3D){
            G3D.DrawCube(0, 0, 0, Depth, Width, 0.1f);
            G3D.DrawCube(0, 1.25, 0.1f, 0.1f, Width - 2.5f, 4.9f);
            G3D.DrawCube(0, 0.25f, 0.1f, Depth, 1, 4.9f);
            G3D.DrawCube(0, Width - 1.25f, 0.1f, Depth, 1, 4.9f);
            G3D.DrawCube(Depth - 0.1f, 1.25, 0, 0.1f, Width - 2.5f, 2.5);
            G3D.DrawCube(Depth - 0.1f, 1.25, 4f, 0.1f, Width - 2.5f, 1);
            // Save/Restore keep the dark material from reaching later drawing.
            G3D.Save();
            G3D.SetMaterial(MoDrawMaterials.DarkGray);
            // Six dark bars, evenly spaced from 3 to Width - 3. If Width is 6 the bars
            // share one position.
            for (int k = 0; k < 6 && Width >= 6; k++) {
                // Width 16 puts bars at 3, 5, 7, 9, 11 and 13; below 6 none are drawn.
                float i = 3 + k * (Width - 6) / 5;
                G3D.DrawCube(0.1f, i, 4, Depth - 0.2f, 0.5, 0.5);
            }
            G3D.Restore();
        }
        
        public override void SetSize(float Width, float Depth, float Height){
            base.SetSize(Width, Depth, 0);
        }
    }
}
