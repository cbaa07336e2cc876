/*
 * Static helpers draw a framed panel: dimension lines, an elevation, the frame outline and a side
 * view through IGraphics2D, and a solid model through IDrawer3D. The methods share no state and
 * can be called in any order, and each takes the panel and frame sizes directly, with the panel's
 * corner at the origin.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoSystems.ModulArt;
using System.Drawing;

namespace Tortatia.MoSystems.ArtPanels
{
    public class ArtPanel
    {
        public static void DrawDimensionsHorz(IGraphics2D G, float width, float height)
        {
            // Spans the edge at y = height from x = 0 to width, with the text placed 10 units off
            // the line.
            var dim = new Dimension2D { eDimension = Dimension2D.EnumDimension.Horizontal };
            dim.PtA.Create(0, height);
            dim.PtB.Create(width, height);
            dim.SetDefaultTextPosition(0, 10);
            dim.Draw(G);
        }
        public static void DrawDimensionsVert(IGraphics2D G, float width, float height)
        {
            // Spans the edge at x = 0 from y = 0 to height, with the text placed 20 units to the
            // left.
            var dim = new Dimension2D { eDimension = Dimension2D.EnumDimension.Vertical };
            dim.PtA.Create(0, 0);
            dim.PtB.Create(0, height);
            dim.SetDefaultTextPosition(-20, 0);
            dim.Draw(G);
        }
        public static void DrawElevation(IGraphics2D G, float width, float height, float frameWidth, float frameHeight)
        {
            G.Save();
            var modulArtMeshPanel = new ModulArtMeshPanel();
            modulArtMeshPanel.SetSize(0, width, height);
            modulArtMeshPanel.DrawSide(G, frameWidth, frameHeight);

            G.Restore();
        }
        public static void DrawFrames(IGraphics2D G, float width, float height, float frameWidth, float frameHeight)
        {
            // The top and bottom bands run the full width and the side columns the full height, so
            // the corners overlap; for example width 100, height 200, frameWidth 5 and frameHeight
            // 10 put the bottom band at y 190 and the right column at x 95.
            G.DrawRectangle(0, 0, width, frameHeight, Color.Black, Color.White);
            G.DrawRectangle(0, height - frameHeight, width, frameHeight, Color.Black, Color.White);
            G.DrawRectangle(0, 0, frameWidth, height, Color.Black, Color.White);
            G.DrawRectangle(width - frameWidth, 0, frameWidth, height, Color.Black, Color.White);
        }
        public static void DrawSide(IGraphics2D G, float frameWidth, float height)
        {
            G.Save();
            G.DrawRectangle(0, 0, frameWidth, height);
            G.DrawRectangle(frameWidth, 0, frameWidth, height);
            G.Restore();
        }
        public static void Render(IDrawer3D G3D, float width, float height, float frameWidth, float frameHeight)
        {
            G3D.Save();
            G3D.SetMaterial(Tortatia.MoDraw.MoDrawMaterials.Grid);
            // The panel face is a slab 0.1 deep in Y, spanning width in X and height in Z.
            G3D.DrawCube(0, 0, 0, width, .1f, height);
            G3D.Restore();


            G3D.Save();
            G3D.SetMaterial(Tortatia.MoDraw.MoDrawMaterials.LightGray);
            // Offsetting Y by -frameWidth/2 centres the frame bars, each frameWidth deep, on the
            // panel face; the posts are frameWidth wide and the rails frameHeight tall.
            G3D.DrawCube(0, -frameWidth / 2, 0, frameWidth, frameWidth, height);
            G3D.DrawCube(width - frameWidth, -frameWidth / 2, 0, frameWidth, frameWidth, height);

            G3D.DrawCube(0, -frameWidth / 2, 0, width, frameWidth, frameHeight);
            G3D.DrawCube(0, -frameWidth / 2, height - frameHeight, width, frameWidth, frameHeight);
            G3D.Restore();
        }
        public static void RenderFrames(IDrawer3D G3D, float sizeX, float sizeY, float sizeZ, float frameSizeX, float frameSizeY, float frameSizeZ)
        {
            var NET = new DrawingNET.Drawing();

            NET.DrawBox(0f, 0f, 0f, 10f, 10f, 100f);

            NET.Draw(new Tortatia.Products.Shared.Graphics3DDrawer(G3D));
        }
    }
}
