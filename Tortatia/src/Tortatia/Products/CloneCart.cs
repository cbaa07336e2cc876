/*
 * Builds the cart product: it quotes a fixed bill of materials, renders a 3D model from extruded
 * frame profiles plus shared wheel and shelf models, and draws top, front and side views from
 * embedded drawings. The wheel models and drawings are loaded once in the static constructor and
 * shared by every instance. Render draws the wheels, lifts by WheelHeight, and draws one long side
 * of frames. It then turns 180° about the cart's centre and calls the same frame routines again,
 * so one set of geometry produces both sides. Most helpers wrap their transforms in Save/Restore
 * so they start from and return to their caller's frame.
 */
using System.IO;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Foundation.Platform;
using MoDraw;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Point = MoDraw.Point;

namespace Tortatia.Products
{
    namespace CloneVegCart
    {
        public class CloneCart : Product
        {
            /// <summary>
            /// Overall cart dimensions. Width and Depth also place the mirrored half in Render, and
            /// CloneShelf uses them the same way. WheelHeight is the lift applied after the wheels
            /// are drawn.
            /// </summary>
            public const float Height = 74.9f;
            public const float Width = 51.25f;
            public const float Depth = 24f;
            public const float WheelHeight = 5f;

            /// <summary>
            /// Shared models and drawings, assigned only in the static constructor; when one is
            /// null, the ?. calls below skip that part instead of throwing.
            /// </summary>
            private static IDrawable3D WheelBreak
            {
                get;
            }
            private static IDrawable3D WheelFree
            {
                get;
            }
            private static IDrawable2D Layout2D
            {
                get;
            }
            private static IDrawable2D Front2D
            {
                get;
            }
            private static IDrawable2D Side2D
            {
                get;
            }
            /// <summary>
            /// Runs once, before the type is first used. Each resource byte array is wrapped in a
            /// MemoryStream and parsed: the wheels as STEP models and the three 2D views as DWG
            /// drawings.
            /// </summary>
            static CloneCart()
            {
                WheelBreak =  Factory.LoadSTEP(new MemoryStream (TortatiaResources.clone_veg_wheel_break));
                WheelFree = Factory.LoadSTEP(new MemoryStream (TortatiaResources.clone_veg_wheel_free));
                Layout2D = Factory.LoadDWG(new MemoryStream (TortatiaResources.GROWCART_BASE_FRAME_TOP));
                Front2D = Factory.LoadDWG(new MemoryStream (TortatiaResources.GROWCART_BASE_FRAME_FRONT));
                Side2D = Factory.LoadDWG(new MemoryStream (TortatiaResources.GROWCART_BASE_FRAME_SIDE));
            }

            /// <summary>
            /// Quotes the cart as a fixed bill regardless of configuration: two units of the first
            /// formatted code and one of the second.
            /// </summary>
            public override void Calculate(BOM quote)
            {
                quote.AddProduct(2, BOM.Format("AGC.140.240.746"));
                quote.AddProduct(1, BOM.Format("AGC.141.480.240"));
            }

            public override void Render(IDrawer3D drawer)
            {
                drawer.Save();

                RenderWheels(drawer);
                // RenderWheels restores its own transform, so this lift applies only to the shelf
                // and frames drawn after it.
                drawer.Translate(0, 0, WheelHeight);
                RenderBottomShelf(drawer);
                RenderVerticalFrames(drawer);
                RenderHorizontalSideFrames(drawer);
                RenderBottomLinkFrames(drawer);

                // Moving to (Width, Depth) and turning 180° about z maps a point (x, y) to (Width
                // − x, Depth − y), so the repeated calls draw the opposite side as a
                // point-mirrored copy. The bottom shelf is drawn only once, before this.
                drawer.Translate(Width, Depth, 0);
                drawer.Rotate(180, 0, 0, 1);
                RenderVerticalFrames(drawer);
                RenderHorizontalSideFrames(drawer);
                RenderBottomLinkFrames(drawer);

                drawer.Restore();
            }

            private void RenderBottomShelf(IDrawer3D drawer)
            {
                drawer.Save();

                // The 48 × 22 shelf placed at (2, 1) ends at x 50 and y 23, inside the 51.25 × 24
                // cart. Its 1.9 lift matches the 1.9 step in the RenderBottomLinkFrames profile.
                drawer.Translate(2, 1, 1.9);
                CloneShelf.RenderOne(drawer);

                drawer.Restore();
            }
            private void RenderVerticalFrames(IDrawer3D drawer)
            {
                drawer.Save();

                // Closed L-shaped post section, 2 by 2 with 0.3 walls; the last point repeats the
                // first to close the outline.
                Point[] vertices =
                {
                    new Point(0, 0),
                    new Point(2, 0),
                    new Point(2, .3),
                    new Point(.3, .3),
                    new Point(.3, 2),
                    new Point(0, 2),
                    new Point(0, 0),
                };

                drawer.DrawExtrusion(vertices, Height);

                drawer.Restore();

                drawer.Save();


                drawer.Translate(0, Depth, 0);
                // The second post stands at the (0, Depth) corner. Turning −90° about z maps
                // profile (2, 0) to (0, −2) and (0, 2) to (2, 0), so its legs run back along y and
                // inward along x. Together with the mirrored pass in Render, this gives four
                // corner posts.
                drawer.Rotate(-90, 0, 0, 1);
                drawer.DrawExtrusion(vertices, Height);

                drawer.Restore();
            }

            private void RenderHorizontalSideFrames(IDrawer3D drawer)
            {
                drawer.Save();

                // Channel outlines whose first and last points are not joined in the list, 1 deep
                // and 3.5 or 3 high.
                var vertices1 = new[]
                {
                    new Vertex2(1, 0),
                    new Vertex2(0, 0),
                    new Vertex2(0, 3.5),
                    new Vertex2(1, 3.5)
                };

                var vertices2 = new[]
                {
                    new Vertex2(1, 0),
                    new Vertex2(0, 0),
                    new Vertex2(0, 3),
                    new Vertex2(1, 3)
                };

                drawer.Translate(0, Depth - 2, 0);
                drawer.Rotate(90, 1, 0, 0);
                drawer.DrawExtrusionOpened(vertices1, 20);
                // No Save separates these translates, so they accumulate: the three channels sit
                // at 0, 36.15 and 71.15 along the frame's y axis, which the 90° turn about x
                // points upward.
                drawer.Translate(0, 36.15, 0);
                drawer.DrawExtrusionOpened(vertices2, 20);
                drawer.Translate(0, 35, 0);
                drawer.DrawExtrusionOpened(vertices2, 20);

                drawer.Restore();
            }

            private void RenderBottomLinkFrames(IDrawer3D drawer)
            {
                drawer.Save();

                // The profile's 2.65 top equals the 1.9 shelf lift used in RenderBottomShelf plus
                // the shelf's 0.75 Height.
                var vertices = new Vertex2[]
                {
                    new Vertex2(1.75, 0),
                    new Vertex2(0, 0),
                    new Vertex2(0, 2.65),
                    new Vertex2(1, 2.65),
                    new Vertex2(1, 1.9),
                    new Vertex2(1.7, 1.9)
                };

                drawer.Translate(2, 0, 0);
                drawer.Rotate(90, 1, 0, 0);
                drawer.Rotate(90, 0, 1, 0);
                // Extruded CloneShelf.Width − 0.75 = 47.25 long, starting 2 in along x.
                drawer.DrawExtrusionOpened(vertices, CloneShelf.Width - .75);
                drawer.Restore();
            }

            private void RenderWheels(IDrawer3D drawer)
            {
                drawer.Save();
                drawer.Rotate(90, 1, 0, 0);
                // After the 90° turn about x, the frame's y axis is vertical, so this moves the
                // wheel origin WheelHeight along it.
                drawer.Translate(0, WheelHeight, 0);
                RenderFreeWheels(drawer);
                // RenderFreeWheels returns with an extra −Depth along z still applied. The +Depth
                // here cancels it, so the brake pair lines up with the free pair, moved Width − 2
                // = 49.25 along x.
                drawer.Translate(Width - 2, 0, Depth);
                RenderBreakWheels(drawer);
                drawer.Restore();
            }

            /// <summary>
            /// Draws two wheels 1 in from each edge across the depth: one at z −1, then, after
            /// shifting by −Depth, one at −Depth + 1. The −Depth shift sits outside Save/Restore
            /// and stays in effect for the caller.
            /// </summary>
            private void RenderFreeWheels(IDrawer3D drawer)
            {
                drawer.Save();
                drawer.Translate(1, 0, -1);
                WheelFree?.Render(drawer);
                drawer.Restore();

                drawer.Translate(0, 0, -Depth);
                drawer.Save();
                drawer.Translate(1, 0, 1);
                WheelFree?.Render(drawer);
                drawer.Restore();
            }
            /// <summary>
            /// Same placement as RenderFreeWheels, using the brake model, and it also leaves the
            /// −Depth shift applied.
            /// </summary>
            private void RenderBreakWheels(IDrawer3D drawer)
            {
                drawer.Save();
                drawer.Translate(1, 0, -1);
                WheelBreak?.Render(drawer);
                drawer.Restore();

                drawer.Translate(0, 0, -Depth);
                drawer.Save();
                drawer.Translate(1, 0, 1);
                WheelBreak?.Render(drawer);
                drawer.Restore();
            }

            public override void Draw(IDrawer drawer)
            {
                drawer.Save();

                LayoutDWG(drawer);

                drawer.Restore();
            }

            private void LayoutDWG(IDrawer drawer)
            {
                drawer.Save();

                // Rotating 180° and then translating by (−51.55, −24.15) maps a drawing point (x,
                // y) to (51.55 − x, 24.15 − y), flipping the top view within a 51.55 × 24.15 box.
                drawer.Rotate(180);
                drawer.Translate(-51.55, -24.15);
                Layout2D?.Draw(drawer);

                drawer.Restore();
            }

            public override void DrawFront(IDrawer drawer)
            {
                drawer.Save();

                FrontDWG(drawer);

                drawer.Restore();
            }

            /// <summary>
            /// The front and side drawings are drawn in their own coordinates with no offset; the
            /// nested Save/Restore pairs only guard the caller's state.
            /// </summary>
            private void FrontDWG(IDrawer drawer)
            {
                drawer.Save();
                Front2D?.Draw(drawer);
                drawer.Restore();
            }

            public override void DrawSide(IDrawer drawer)
            {
                drawer.Save();
                SideDWG(drawer);
                drawer.Restore();
            }

            private void SideDWG(IDrawer drawer)
            {
                drawer.Save();
                Side2D?.Draw(drawer);
                drawer.Restore();
            }
        }
    }
}
