/*
 * Assembles a golf-bag base shelf from sub-products placed by Width, Depth and DoubleFace.
 * Children rebuilds four placeholder groups on every read: side members, shelves, shelf supports
 * and cross members. Render and Calculate both walk those children, so the 3D model and the bill
 * of materials come from the same placement data. Double-face mode splits the depth into two
 * half-depth shelves that meet at the middle, and the second shelf is turned 180 degrees about Z
 * and anchored at the far end of the width. The isometric, front and side drawings are computed
 * directly here from boxes and rectangles, not from the children, so geometry changes must be made
 * in both places.
 */
using System;
using System.Collections.Generic;
using DrawingNET;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using ProductsNET;
using LongSpanCrossMember = Tortatia.Products.LongSpan.LongSpanCrossMember;

namespace Tortatia.Products.BulkNRollGen2.Components
{
    public class LongSpanGolfBaseShelf : IProduct, IDrawableIsometric
    {
        public bool DoubleFace
        {
            get;
            set;
        }

        public float Width
        {
            get;
            set;
        }

        public float Depth
        {
            get;
            set;
        }

        /// <summary>
        /// Gives one bag slot per full 12 units of width, doubled for double-face. For example,
        /// Width 47 single-face gives floor(3.9) = 3, and Width 48 double-face gives 2 × 4 = 8.
        /// </summary>
        public int GolfBagCount
        {
            get
            {
                var double_face = DoubleFace
                    ? 2
                    : 1;
                var widths = (int)Math.Floor(Width / 12);

                return double_face * widths;
            }
        }

        /// <summary>
        /// Returns a new list on each read, so property changes made after a read show up on the
        /// next read. Each entry is itself a ProductList group, not a single part.
        /// </summary>
        public IEnumerable<IProduct> Children
        {
            get
            {
                return new List<IProduct>
                {
                    SideMembers,
                    Shelfs,
                    ShelfSupports,
                    CrossMembers
                };
            }
        }

        private ProductList<IProduct> CrossMembers
        {
            get
            {
                var cross_members = new ProductList<IProduct>();

                // Widths of 72 or more get three cross members and narrower ones get two. Dividing
                // by count + 1 spaces them evenly with none at either end. For example, Width 96
                // gives spacing 24 and positions 24, 48 and 72, while Width 48 gives 16 and 32.
                var count =
                    Width >= 72
                    ? 3
                    : 2;
                var spacing = Width / (count + 1);

                for (int i = 1; i <= count; i++)
                {
                    cross_members.Add(new PlaceHolder()
                    {
                        Location   = new Location(0, spacing * i, 0),
                        Orientation = new Axis(0, 0, 0),
                        Product    = new LongSpanCrossMember() { Depth = Depth }
                    });
                }

                return cross_members;
            }
        }

        private ProductList<IProduct> Shelfs
        {
            get
            {
                return DoubleFace
                    ? ShelfsDouble
                    : ShelfsSingle;
            }
        }

        private ProductList<IProduct> ShelfsSingle
        {
            get
            {
                return new ProductList<IProduct>
                {
                    new PlaceHolder()
                    {
                        Location   = new Location(0, 0, 0),
                        Orientation = new Axis(0, 0, 0),
                        Product    = new LongSpanGolfShelf() { DoubleFace = false, Width = Width, Depth = Depth }
                    }
                };
            }
        }

        private ProductList<IProduct> ShelfsDouble
        {
            get
            {
                return new ProductList<IProduct>
                {
                    new PlaceHolder()
                    {
                        // Both halves start at half the depth. The second half is rotated 180
                        // degrees and anchored at y = Width, so it faces the opposite side and
                        // covers the same span in reverse.
                        Location   = new Location(Depth / 2f, 0, 0),
                        Orientation = new Axis(0, 0, 0),
                        Product    = new LongSpanGolfShelf() { DoubleFace = true, Width = Width, Depth = Depth / 2f }
                    },
                    new PlaceHolder()
                    {
                        Location   = new Location(Depth / 2f, Width, 0),
                        Orientation = new Axis(0, 0, 180),
                        Product    = new LongSpanGolfShelf() { DoubleFace = true, Width = Width, Depth = Depth / 2f }
                    }
                };
            }
        }

        private ProductList<IProduct> SideMembers
        {
            get
            {
                return new ProductList<IProduct>
                {
                    new PlaceHolder()
                    {
                        // The second member is rotated 180 degrees at the opposite corner (Depth,
                        // Width), so the two rails mirror each other along both edges.
                        Location   = new Location(0, 0, 0),
                        Orientation = new Axis(0, 0, 0),
                        Product    = new LongSpanSideMember { Width = Width }
                    },
                    new PlaceHolder()
                    {
                        Location   = new Location(Depth, Width, 0),
                        Orientation = new Axis(0, 0, 180),
                        Product    = new LongSpanSideMember { Width = Width }
                    }
                };
            }
        }

        private ProductList<IProduct> ShelfSupports
        {
            get
            {
                // Only double-face shelves get a centre support. Single-face shelves return an
                // empty group, so nothing is rendered or billed for it.
                if (DoubleFace)
                {
                    return new ProductList<IProduct>
                    {
                        new PlaceHolder()
                        {
                            Location = new Location(Depth / 2, 0, 0),
                            Orientation = new Axis(0, 0, 0),
                            Product = new LongSpanShelfSupport()
                            {
                                Width = Width
                            }
                        }
                    };
                }
                else
                    return new ProductList<IProduct>();
            }
        }

        public void DrawIsometric(Drawing drawer)
        {
            // The panel length Width - 2 leaves a 1-unit gap at each end where boxes start at x =
            // 1. The divider height is half the depth less the 5/4 thickness of the front lip.
            var back_height = Width - 2;
            var divider_height = (Depth / 2) - (5f / 4f);

            if (DoubleFace)
            {
                // Drawn from the far edge to the near edge: far lip, back-half panel tilted +4.5
                // degrees about X, centre rail, front-half panel tilted -4.5 degrees, near lip.
                // Each tilt sits inside a Push/PopContext so the rotation doesn't carry over to
                // the next box.
                drawer.DrawBox(1, Depth - (5f / 4f), 0, Width - 2, 5f / 4f, 2);
                drawer.PushContext();
                drawer.Translate(1, Depth / 2f, 0);
                drawer.Rotate(4.5f, 1.0f, 0.0f, 0.0f);
                drawer.DrawBox(0, 0, 0, back_height, divider_height, 1);
                drawer.PopContext();
                drawer.DrawBox(1, (Depth / 2) - (1f / 2f), 1, Width - 2, 1, 4);
                drawer.PushContext();
                drawer.Translate(1, 5f / 4f, 1);
                drawer.Rotate(-4.5f, 1.0f, 0.0f, 0.0f);
                drawer.DrawBox(0, 0, 0, back_height, divider_height, 1);
                drawer.PopContext();
                drawer.DrawBox(1, 0, 0, Width - 2, 5f / 4f, 2);
            }
            else
            {
                // Single face: far lip, back rail, one panel tilted -4.5 degrees spanning the
                // depth less both 5/4 lips, then the near lip.
                drawer.DrawBox(1, Depth - (5f / 4f), 0     , Width - 2, 5f / 4f, 2);
                drawer.DrawBox(1, Depth - 1        , 1     , Width - 2, 1      , 4);
                drawer.PushContext();
                drawer.Translate(1, 5f / 4f, 1);
                drawer.Rotate(-4.5f, 1.0f, 0.0f, 0.0f);
                drawer.DrawBox(0, 0, 0, back_height, Depth - (5f / 2), 1);
                drawer.PopContext();
                drawer.DrawBox(1, 0, 0, Width - 2, 5f / 4f, 2);
            }
        }

        public void DrawLayout(IGraphics2D drawer)
        {
        }

        /// <summary>
        /// Renders only through the children; the isometric geometry below is not used here.
        /// </summary>
        public void Render(IDrawer3D drawer)
        {
            foreach (var child in Children)
            {
                child.Render(drawer);
            }
        }

        public void Calculate(BOM quote)
        {
            foreach (var child in Children)
            {
                child.Calculate(quote);
            }
        }

        /// <summary>
        /// Double face: moves to the centre line and draws a 5.125-tall centre upright. Each half
        /// then draws a flat rectangle and a tilted copy, inside its own Save/Restore so the +4.5
        /// turn doesn't add to the -4.5 turn.
        /// </summary>
        public void DrawFront(IGraphics2D drawer)
        {
            if (DoubleFace)
            {
                drawer.Save();

                drawer.Translate(Depth / 2f, 0);

                drawer.DrawLine(0, 0, 0, 5.125f);

                drawer.Save();

                drawer.DrawRectangle(0, 0, Depth / 2f, 0.75);
                drawer.Rotate(4.5f);
                drawer.DrawRectangle(0, 0, Depth / 2f, 0.75);

                drawer.Restore();

                drawer.Save();

                drawer.DrawRectangle(-(Depth / 2f), 0, Depth / 2f, 0.75);
                drawer.Rotate(-4.5f);
                drawer.DrawRectangle(-(Depth / 2f), 0, Depth / 2f, 0.75);

                drawer.Restore();

                drawer.Restore();
            }
            else
            {
                // Single face: one flat and one 4.5-degree tilted rectangle across the full depth.
                drawer.Save();
                drawer.DrawRectangle(0, 0, Depth, 0.75);
                drawer.Rotate(4.5f);
                drawer.DrawRectangle(0, 0, Depth, 0.75);
                drawer.Restore();
            }
        }

        /// <summary>
        /// Two rectangles from the same baseline, 5.2 and 2 tall, across the full width.
        /// </summary>
        public void DrawSide(IGraphics2D drawer)
        {
            drawer.Save();
            drawer.DrawRectangle(0, 0, Width, 5.2f);
            drawer.DrawRectangle(0, 0, Width, 2);
            drawer.Restore();
        }
    }
}
