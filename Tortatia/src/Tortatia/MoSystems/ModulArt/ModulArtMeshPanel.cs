/*
 * Thin slab with the grid material, sized only by what SetSize is given; its side view is drawn as
 * crossed lines.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoParts;

namespace Tortatia.MoSystems.ModulArt
{
    class ModulArtMeshPanel : Part
    {
        public override void DrawSide(IGraphics2D G, float X, float Y)
        {
            G.Save();
            G.Translate(X, Y);

            // Crossed 2 by 2 cells are drawn while x stays below Depth - 3; with Depth 10 the
            // columns start at 0, 2, 4 and 6.
            for (float x = 0; x < Depth - 2 - 1; x += 2)
            {
                for (float y = 0; y < Height - 2 - 1; y += 2)
                {
                    G.DrawLine(x, y, x + 2, y + 2);
                    G.DrawLine(x, y + 2, x + 2, y);
                }
            }
            G.Restore();
        }

        public override void Render(IDrawer3D G3D)
        {
            G3D.Save();
            G3D.Rotate(90, 0, 0, 1);
            G3D.SetMaterial(MoDrawMaterials.Grid);
            G3D.DrawCube(0, 0, 0, Depth, 0.1f, Height);
            G3D.Restore();
        }
    }
}
