/*
 * Models a fixed-size C-shaped handle shared through one static instance. SetSize ignores its
 * arguments, so the constructor's call fixes Width, Depth and Height to the constants. The side
 * drawing and the 3D outline trace the same profile: an outer edge with corners rounded at radius
 * 1, and an inner edge 0.5 inside it. Render turns that outline into a closed solid.
 */
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoParts;
using System.Drawing;
using Foundation.Canvas;
using Utils.Core3D;

namespace Tortatia.MoSystems.ModulArt
{
    public class ModulArtHandle : Part
    {
        public static readonly ModulArtHandle Instance = new ModulArtHandle();
        public const float WIDTH  = 2.264f;
        public const float DEPTH  = 0.85f;
        public const float HEIGHT = 9.5f;

        private ModulArtHandle()
        {
            SetSize(0, 0, 0);
        }

        public override void DrawFront(IGraphics2D G, float x, float y)
        {
            // Centred on x, Depth wide and Height tall.
            G.DrawRectangle(x - Depth / 2, y, Depth, Height, Color.Black, Color.White);
        }

        /// <summary>
        /// Vu du dessus !!
        /// </summary>
        public void DrawLayout(IGraphics2D G, float x, float y)
        {
            // 0.425 is half of DEPTH, so the footprint is centred on x and runs WIDTH back from y.
            G.DrawRectangle(x - 0.425f, y - WIDTH, 0.85f, WIDTH, Color.Black, Color.White);
        }

        public override void DrawSide(IGraphics2D G, float X, float Y)
        {
            G.Save();
            G.TranslateRotate(X, Y, 0);
            // Le manche
            G.DrawLine(0, 0, Width - 1, 0);
            G.DrawArc(Width - 1, 1, 1, 1, 270f, 360f);
            G.DrawLine(Width, 1f, Width, Height - 1f);
            G.DrawArc(Width - 1, Height - 1, 1, 1, 0, 90f);
            G.DrawLine(0, Height, Width - 1, Height);

            // Inner edge, 0.5 inside the outer one, which gives the handle its wall thickness.
            G.DrawLine(0, 0.5f, Width - 1, 0.5f);
            G.DrawArc(Width - 1, 1, 0.5f, 0.5f, 270f, 360f);
            G.DrawLine(Width - 0.5f, 1f, Width - 0.5f, Height - 1f);
            G.DrawArc(Width - 1, Height - 1, 0.5f, 0.5f, 0, 90f);
            G.DrawLine(0, Height - 0.5f, Width - 1, Height - 0.5f);
            G.Restore();
        }

        public override void Render(IDrawer3D G3D)
        {
            G3D.Save();
            G3D.SetMaterial(MoDrawMaterials.LightGray);
            // The outline is capped at z 0 and again at z Depth, and the slim extrusion fills in
            // the sides between the two caps.
            GetPath2D().CreateMesh().Render(G3D, 0, 0, 0, 0, 0, 0);
            GetPath2D().CreateMesh().Render(G3D, 0, 0, Depth, 0, 0, 0);
            Extrusion.CreateSlim(GetPath2D(), Depth).Render(G3D);


            G3D.Restore();
        }

        public override void SetSize(float Width, float Depth, float Height)
        {
            base.SetSize(WIDTH, DEPTH, HEIGHT);
        }

        private SketchPath GetPath2D()
        {
            var Path2D = new SketchPath();

            Path2D.Add(0, 0);
            Path2D.Add(Width - 1, 0);

            // Outer edge runs forward: with WIDTH 2.264 the straight runs end at 1.264, and the
            // vertical edge spans 1 to 8.5.
            Path2D.AddArc(Width - 1, 1, 1, 270f, 360f, 15f);

            Path2D.Add(Width, 1);
            Path2D.Add(Width, Height - 1);

            Path2D.AddArc(Width - 1, Height - 1, 1, 0, 90f, 15f);

            Path2D.Add(Width - 1, Height);
            Path2D.Add(0, Height);
            Path2D.Add(0, Height - 0.5f);

            // Inner edge runs back; the arcs use a negative step to sweep in reverse, so the
            // outline closes on itself at (0, 0).
            Path2D.Add(Width - 1, Height - 0.5f);

            Path2D.AddArc(Width - 1, Height - 1, 0.5f, 90f, 0, -15f);

            Path2D.Add(Width - 0.5f, Height - 1);
            Path2D.Add(Width - 0.5f, 1);

            Path2D.AddArc(Width - 1, 1, 0.5f, 360f, 270f, -15f);

            Path2D.Add(Width - 1, 0.5f);
            Path2D.Add(0, 0.5f);
            Path2D.Add(0, 0);

            return Path2D;
        }
    }
}
