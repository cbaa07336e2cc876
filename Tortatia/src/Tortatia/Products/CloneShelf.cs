/*
 * Describes the shelf used in the cart: a fixed name, one shelf support option, one selectable
 * depth and one product code for quoting. Rendering draws the board and a side rail, then mirrors
 * the rail with the same 180° turn about CloneCart's Width and Depth that CloneCart.Render uses.
 * RenderOne is static so CloneCart can draw the same board as its bottom shelf.
 */
using System;
using System.Collections.Generic;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Utils.Core;
using Math = System.Math;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Color = MoDraw.Color;

namespace Tortatia.Products
{
    namespace CloneVegCart
    {
        public class CloneShelf : AbstractShelf
        {
            public const string Id = "Clone Shelf";
            public const float Width = 48;
            public const float Depth = 22;
            public const float Height = 0.75f;

            public CloneShelf() : base()
            {
                PrivateName = Id;
                PrivateShortName = Id;
                PrivateDescription = "CLONE SHELF";
                // The 2.25 thickness equals the height of the RenderSideFrame profile and is the
                // height DrawFrontLeft draws. GetTopPosition instead adds only the 0.75 Height.
                PrivateThickness = 2.25f;
            }

            public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
            {
                GenericCollection<ShelfSupportOption> available = new GenericCollection<ShelfSupportOption>();
                available.Add(ShelfSupportOption.CloneDefault());

                return available;
            }

            public override void Calculate(BOM quote, Section section)
            {
                // Each shelf adds one unit of the same code ProductCode returns; the section
                // argument does not change the result.
                quote.AddProduct(1, BOM.Format("AGC.143.480.240"));
            }

            protected override string ProductCode()
            {
                return BOM.Format("AGC.143.480.240");
            }

            public override IEnumerable<float> GetAvailableDepths()
            {
                return new List<float>() { 51};
            }

            public override float GetTopPosition(Shelf shelf)
            {
                // The top surface is the shelf position plus the 0.75 board Height; for example, a
                // shelf at 30 has its top at 30.75.
                return shelf.GetPosition() + CloneShelf.Height;
            }

            public override void Render(IDrawer3D drawer)
            {
                drawer.Save();
                RenderShelf(drawer);
                RenderSideFrame(drawer);
                drawer.Translate(CloneCart.Width, CloneCart.Depth, 0);
                drawer.Rotate(180, 0, 0, 1);
                RenderSideFrame(drawer);
                drawer.Restore();
            }

            private void RenderShelf(IDrawer3D drawer)
            {
                drawer.Save();
                // The board's 1.5 lift matches the 1.5 step in the side rail profile, and 1.5 plus
                // the 0.75 Height gives the profile's 2.25 top.
                drawer.Translate(2, 1, 1.5);
                RenderOne(drawer);
                drawer.Restore();
            }

            public static void RenderOne(IDrawer3D drawer)
            {
                drawer.Save();
                // The board spans Width × Depth × Height (48 × 22 × 0.75) from the current origin,
                // so callers position it first.
                drawer.DrawCube(Width, Depth, Height);
                drawer.Restore();
            }

            private void RenderSideFrame(IDrawer3D drawer)
            {
                drawer.Save();

                var vertices = new Vertex2[] { 
                    new Vertex2(1.75, 0),
                    new Vertex2(0, 0), 
                    new Vertex2(0, 2.25), 
                    new Vertex2(1, 2.25), 
                    new Vertex2(1, 1.5), 
                    new Vertex2(1.7, 1.5)
                };

                drawer.Translate(2, 0, 0);
                drawer.Rotate(90, 1, 0, 0);
                drawer.Rotate(90, 0, 1, 0);
                // The rail is Width − 0.75 = 47.25 long and starts 2 in along x.
                drawer.DrawExtrusionOpened(vertices, Width - .75);
                drawer.Restore();
            }

            public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
            {
                // The side view is a fixed rectangle, 20.75 wide and Height tall, at (x, y).
                drawer.DrawRectangle(x, y, 20.75f, CloneShelf.Height);
            }

            public override void DrawFrontLeft(IGraphics2D drawer, float x, float y, float depth)
            {
                drawer.DrawRectangle(x, y,CloneShelf.Width , this.PrivateThickness);
            }
        }
    }
}
