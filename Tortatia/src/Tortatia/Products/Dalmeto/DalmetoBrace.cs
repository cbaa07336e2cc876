/*
 * Describes one diagonal brace that sits between two posts. DrawFront outlines a four-point band,
 * and Orientation chooses which way it slopes. Render extrudes a thin sloped strip by 1 unit into
 * 3D, inside a Save/Restore pair so its origin change stays local. The layout, side and
 * bill-of-materials hooks are empty and Children is always an empty list, so the brace adds no
 * quote lines of its own.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using System.Collections.Generic;
using System.Drawing;
using Utils.Core3D;
using CSG3D = Utils.Core3D.Mesh;

namespace Tortatia.Products.Dalmeto
{
    public class DalmetoBrace : IProduct
    {
        /// <summary>
        /// True runs the band from near the left side at y = 1 up to near the right side at y =
        /// Height. False mirrors it.
        /// </summary>
        public bool Orientation { get; set; }

        public float Width { get; set; }
        public float Height { get; set; }

        public IEnumerable<IProduct> Children { get { return new List<IProduct>(); } }

        public void DrawLayout(IGraphics2D drawer)
        {
        }

        public void DrawFront(IGraphics2D drawer)
        {
            SketchPath sketchPath = new SketchPath();
            // Every corner is inset 2.25 from its side, and the band is 1 wide. For example, Width
            // 48, Height 30 and true give (2.25,1), (3.25,1), (45.75,30) and (44.75,30).
            if (Orientation)
            {
                sketchPath.Add(2.25f, 1f);
                sketchPath.Add(3.25f, 1f);
                sketchPath.Add(Width - 2.25f, Height);
                sketchPath.Add(Width - 2.25f - 1, Height);
            }
            else
            {
                sketchPath.Add(Width - 2.25f - 1, 1f);
                sketchPath.Add(Width - 2.25f, 1f);
                sketchPath.Add(3.25f, Height);
                sketchPath.Add(2.25f, Height);
            }

            drawer.DrawPolygon(sketchPath.GetPoints(), Color.Black, Color.White);
        }

        public void DrawSide(IGraphics2D drawer)
        {
        }

        public void Render(IDrawer3D drawer)
        {
            SketchPath sketchPath = new SketchPath();
            // The strip rises from the (0,1)-(0,2) end to the (Width − 4.5, Height − 1)-(Width −
            // 4.5, Height) end. Width − 4.5 leaves 2.25 at each side. The last point repeats the
            // first to close the outline.
            sketchPath.Add(0, 1);
            sketchPath.Add(Width - 4.5f, Height - 1);
            sketchPath.Add(Width - 4.5f, Height);
            sketchPath.Add(0, 2);
            sketchPath.Add(0, 1);

            drawer.Save();

            if (Orientation)
            {
                // The false branch starts at x = Width − 2.25 instead and adds a 180 turn on the
                // last axis, so the same strip runs the other way.
                drawer.SetOrigin(2.25, 1.625, 0, 90, 0, 0);
            }
            else
            {
                drawer.SetOrigin(2.25f + Width - 4.5f, 0.625, 0, 90, 0, 180);
            }

            CSG3D csg3D = (Extrusion.Create(sketchPath, 1));
            csg3D.Render(drawer);

            drawer.Restore();
        }

        public void Calculate(BOM quote)
        {
        }
    }
}
