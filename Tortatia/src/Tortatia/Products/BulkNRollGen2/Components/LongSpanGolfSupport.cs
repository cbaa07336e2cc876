/*
 * Builds the upper golf-bag support from back supports (double-face only), backs and golf
 * dividers. All three groups are rebuilt from Width, Depth and DoubleFace on each read of
 * Children, and Render and Calculate walk them, so the 3D model and the bill of materials share
 * placements. GetDividersCount sets how many divider positions exist, and both the 3D placement
 * and the side drawing space them evenly by Width / (count + 1). The isometric drawing reads the Y
 * of each divider placeholder, so its boxes line up with the 3D divider positions.
 */
using System.Collections.Generic;
using System.Linq;
using DrawingNET;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using ProductsNET;
using LongSpanBack = Tortatia.Products.LongSpan.LongSpanBack;
using LongSpanBackSupport = Tortatia.Products.LongSpan.LongSpanBackSupport;

namespace Tortatia.Products.BulkNRollGen2.Components
{
    public class LongSpanGolfSupport : IProduct, IDrawableIsometric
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

        public IEnumerable<IProduct> Children
        {
            get
            {
                return new List<IProduct>
                {
                    BackSupports,
                    Backs,
                    Dividers
                };
            }
        }

        private ProductList<IProduct> BackSupports
        {
            get
            {
                // Back supports exist only for double-face: one at y = 1, and a mirrored one at
                // (Depth, Width - 1) turned 180 degrees, each 1 unit in from an end.
                if (DoubleFace)
                {
                    return new ProductList<IProduct>
                    {
                        new PlaceHolder()
                        {
                            Location   = new Location(0, 1, 0),
                            Orientation = new Axis(0, 0, 0),
                            Product    = new LongSpanBackSupport { Depth = Depth }
                        },
                        new PlaceHolder()
                        {
                            Location   = new Location(Depth, Width - 1, 0),
                            Orientation = new Axis(0, 0, 180),
                            Product    = new LongSpanBackSupport { Depth = Depth }
                        }
                    };
                }
                else
                    return new ProductList<IProduct>();
            }
        }

        private ProductList<IProduct> Backs
        {
            get
            {
                return DoubleFace
                    ? BacksDouble
                    : BacksSingle;
            }
        }

        private ProductList<IProduct> BacksSingle
        {
            get
            {
                return new ProductList<IProduct>
                {
                    new PlaceHolder()
                    {
                        // Raised 13/16 off the base. This group is reached only through Backs when
                        // DoubleFace is false, so the DoubleFace passed on here is false.
                        Location   = new Location(0, 0, 13f/16),
                        Orientation = new Axis(0, 0, 0),
                        Product    = new LongSpanBack { DoubleFace = DoubleFace, Width = Width }
                    }
                };
            }
        }

        private ProductList<IProduct> BacksDouble
        {
            get
            {
                return new ProductList<IProduct>
                {
                    new PlaceHolder()
                    {
                        // Two backs meet at mid-depth, with the second turned 180 degrees and
                        // anchored at y = Width so it faces the other side.
                        Location   = new Location(Depth / 2f, 0, 13f/16),
                        Orientation = new Axis(0, 0, 0),
                        Product    = new LongSpanBack { DoubleFace = DoubleFace, Width = Width }
                    },
                    new PlaceHolder()
                    {
                        Location   = new Location(Depth / 2f, Width, 13f/16),
                        Orientation = new Axis(0, 0, 180),
                        Product    = new LongSpanBack { DoubleFace = DoubleFace, Width = Width }
                    }
                };
            }
        }

        private ProductList<IProduct> Dividers
        {
            get
            {
                return DoubleFace
                    ? DividersDouble
                    : DividersSingle;
            }
        }

        private ProductList<IProduct> DividersDouble
        {
            get
            {
                var dividers = new ProductList<IProduct>();
                // Each position gets two dividers at the same point, one turned 180 degrees, so
                // bags hang on both faces and each position adds two parts to the bill.
                var count = GetDividersCount();
                // For example, Width 48 gives count 3 and spacing 12, so the positions are 12, 24
                // and 36.
                var spacing = Width / (count + 1);

                for (int i = 1; i <= count; i++)
                {
                    dividers.Add(new PlaceHolder()
                    {
                        Location    = new Location(Depth / 2f + (5f / 4f), i * spacing, 2.625f),
                        Orientation = new Axis(0, 0, 0),
                        Product     = new LongSpanGolfDivider()
                    });

                    dividers.Add(new PlaceHolder()
                    {
                        Location    = new Location(Depth / 2f + (5f / 4f), i * spacing, 2.625f),
                        Orientation = new Axis(0, 0, 180),
                        Product     = new LongSpanGolfDivider()
                    });
                }

                return dividers;
            }
        }

        private ProductList<IProduct> DividersSingle
        {
            get
            {
                var dividers = new ProductList<IProduct>();
                var count = GetDividersCount();
                var spacing = Width / (count + 1);

                for (int i = 1; i <= count; i++)
                {
                    // Single face puts the one divider per position 5/4 in from the front, at the
                    // same 2.625 height as double-face.
                    dividers.Add(new PlaceHolder()
                    {
                        Location    = new Location(5f / 4f, i * spacing, 2.625f),
                        Orientation = new Axis(0, 0, 0),
                        Product     = new LongSpanGolfDivider()
                    });
                }

                return dividers;
            }
        }

        public void DrawIsometric(Drawing drawer)
        {
            if (DoubleFace)
            {
                // Draws the far end plate, the dividers reaching out from one side of the centre
                // rail, the 1.25-thick centre rail, the dividers reaching out from the other side,
                // and the near end plate. Subtracting 5/16 from each divider's width position
                // centres its 5/8-wide box.
                drawer.DrawBox(Width - 1 - 0.1f, 0, 0, 0.1f, Depth, 5.125f);
                foreach(var dividerPlaceholder in DividersDouble.Cast<PlaceHolder>())
                {
                    var location = new Location()
                    {
                        X = dividerPlaceholder.Location.Y - (5f / 16f),
                        Y = Depth / 2,
                        Z = 2.25f
                    };
                    drawer.DrawBox(location.X, location.Y + 5f/8f, location.Z, 5f/8f, 12, 5f/8f);
                }
                drawer.DrawBox(1, (Depth / 2) - (5f / 8), 13f/16, Width - 2, 1.25f, 3.5f);
                foreach(var dividerPlaceholder in DividersDouble.Cast<PlaceHolder>())
                {
                    var location = new Location()
                    {
                        X = dividerPlaceholder.Location.Y - (5f / 16f),
                        Y = (Depth / 2),
                        Z = 2.25f
                    };
                    drawer.DrawBox(location.X, location.Y - (5f / 8f) - 12, location.Z, 5f/8f, 12, 5f/8f);
                }
                drawer.DrawBox(1, 0, 0, 0.1f, Depth, 5.125f);
            }
            else
            {
                // Draws a back rail at the far edge, with 12-long divider boxes reaching from it
                // toward the front.
                drawer.DrawBox(1, Depth - (5f / 4f), 0     , Width - 2, 5f / 4f, 3.5f);
                foreach(var dividerPlaceholder in DividersDouble.Cast<PlaceHolder>())
                {
                    var location = new Location()
                    {
                        X = dividerPlaceholder.Location.Y - (5f / 16f),
                        Y = Depth - (5f / 4f),
                        Z = 2.25f
                    };
                    drawer.DrawBox(location.X, location.Y - (5f / 8f) - 12,location.Z, 5f/8f, 12, 5f/8f);
                }
            }
        }

        public void DrawLayout(IGraphics2D drawer)
        {
        }

        public void DrawFront(IGraphics2D drawer)
        {
            // Double face shows the full-depth 5.125-tall profile. Single face shows only one
            // divider's 12-long section at height 4 + 13/16.
            if (DoubleFace)
            {
                drawer.DrawRectangle(0, 0, Depth, 5.125);
            }
            else
            {
                drawer.DrawRectangle(0, 4 + (13f/16), 12, 5f/8);
            }
        }

        public void DrawSide(IGraphics2D drawer)
        {
            drawer.Save();
            // The 3.5-tall back band starts at 13/16, the same raise the backs use in 3D. The
            // Save/Restore is needed because DrawSideDividers leaves its translations on the
            // drawer.
            drawer.DrawRectangle(0, 13f/16, Width, 3.5);
            DrawSideDividers(drawer, GetDividersCount());
            drawer.Restore();
        }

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

        private static void DrawSideDivider(IGraphics2D drawer)
        {
            // A circle of radius 5/16 matches the 5/8 diameter of the divider cylinder.
            drawer.DrawCircle(0, 2.5625f, 5f/16f);
        }

        private void DrawSideDividers(IGraphics2D drawer, int count)
        {
            // Translations add up, so the n-th circle lands at n × interval. For example, Width 48
            // and count 3 give circles at 12, 24 and 36. Callers must restore the drawer state
            // afterwards.
            var interval = Width / (count + 1);

            for (int i = 0; i < count; i++)
            {
                drawer.Translate(interval, 0);

                DrawSideDivider(drawer);
            }
        }

        private int GetDividersCount()
        {
            // One fewer than the number of full 12-unit spans: Width 48 gives 3 and Width 30 gives
            // 1. Widths below 24 give zero or less, for example Width 10 gives -1, so the divider
            // loops add nothing.
            return (int)System.Math.Floor((Width / 12f) - 1);
        }
    }
}
