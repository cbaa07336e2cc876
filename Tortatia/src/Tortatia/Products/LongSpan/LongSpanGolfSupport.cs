using DrawingNET;
using Foundation.Canvas;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using ProductsNET;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using static System.Math;

namespace Tortatia.Products.LongSpan
{
    /// <summary>
    /// Represents golf support shape with mounted back supports and dividers.
    /// </summary>
    public class LongSpanGolfSupport : IProduct, IDrawableIsometric
    {
        #region Project specific properties

        /// <summary>
        /// Checks if backing panel is double faced.
        /// </summary>
        public bool DoubleFace { get; set; }
        /// <summary>
        /// Width of shelf in inches
        /// </summary>
        public float Width { get; set; }
        /// <summary>
        /// Depth of shelf in inches
        /// </summary>
        public float Depth { get; set; }

        #endregion
        #region Implementation of interface IProduct

        /// <summary>
        /// Child product collection of golf support.
        /// </summary>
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
        /// <summary>
        /// Creates collection of all back supports children.
        /// </summary>
        private ProductList<IProduct> BackSupports
        {
            get
            {
                // Back supports are only added for a double unit, one at each end 1 inch in from
                // the edge. The far one is turned 180 degrees and placed at (Depth, Width - 1).
                if (DoubleFace)
                {
                    return new ProductList<IProduct>
                    {
                        new PlaceHolder
                        {
                            Location = new Tortatia.MoDraw.Location(0, 1, 0),
                            Orientation = new Axis(0, 0, 0),
                            Product = new LongSpanBackSupport { Depth = this.Depth }
                        },
                        new PlaceHolder
                        {
                            Location = new Tortatia.MoDraw.Location(Depth, this.Width - 1, 0),
                            Orientation = new Axis(0, 0, 180),
                            Product = new LongSpanBackSupport {Depth = Depth}
                        }
                    };
                }
                else
                {
                    return new ProductList<IProduct>();
                }
            }
        }
        /// <summary>
        /// Creates collection of all backs.
        /// </summary>
        private ProductList<IProduct> Backs
        {
            get
            {
                if (!DoubleFace)
                {
                    return BacksSingle;
                }
                else
                {
                    return BacksDouble;
                }
            }
        }

        /// <summary>
        /// Creates collection of single facing back.
        /// </summary>
        private ProductList<IProduct> BacksSingle
        {
            get
            {
                return new ProductList<IProduct>
                {
                  new PlaceHolder
                  {
                      // Backs sit 0.8125 above the base. That matches the bottom edge used for the
                      // side-view rectangle in DrawSide.
                      Location = new Tortatia.MoDraw.Location(0, 0, 0.8125f),
                      Orientation = new Axis(0, 0, 0),
                      Product = new LongSpanBack { DoubleFace = this.DoubleFace, Width = this.Width }
                  }
                };
            }
        }

        /// <summary>
        /// Creates collection of double facing back.
        /// </summary>
        private ProductList<IProduct> BacksDouble
        {
            get
            {
                return new ProductList<IProduct>
                {
                  new PlaceHolder
                  {
                      Location = new Tortatia.MoDraw.Location(Depth / 2f, 0, 0.8125f),
                      Orientation = new Axis(0, 0, 0),
                      Product = new LongSpanBack { DoubleFace = this.DoubleFace, Width = this.Width }
                  },
                  new PlaceHolder
                  {
                      Location = new Tortatia.MoDraw.Location(Depth / 2f, Width, 0.8125f),
                      Orientation = new Axis(0, 0, 180),
                      Product = new LongSpanBack { DoubleFace = this.DoubleFace, Width = this.Width }
                  }
                };
            }
        }
        /// <summary>
        /// Creates collection of all dividers.
        /// </summary>
        private ProductList<IProduct> Dividers
        {
            get
            {
                if (!DoubleFace)
                {
                    return DividersSingle;
                }
                else
                {
                    return DividersDouble;
                }
            }
        }

        /// <summary>
        /// Creates collection of dividers for double facing back,
        /// </summary>
        private ProductList<IProduct> DividersDouble
        {
            get
            {
                var collection = new ProductList<IProduct>();

                // Dividers are spaced evenly with equal end gaps, e.g. Width 48 gives 3 dividers
                // 12 inches apart at 12, 24 and 36.
                int count = GetDividersCount();
                float offset = Width / (count + 1);

                for (int i = 1; i <= count; i++)
                {
                    collection.Add(new PlaceHolder
                    {
                        Location = new Tortatia.MoDraw.Location(Depth / 2 + 1.25f, i * offset, 2.625f),
                        Orientation = new Axis(0, 0, 0),
                        Product = new LongSpanGolfDivider()
                    });
                    // Two dividers share each position, one turned 180 degrees, so each face gets
                    // its own rod projecting from the centre line.
                    collection.Add(new PlaceHolder
                    {
                        Location = new Tortatia.MoDraw.Location(Depth / 2 + 1.25f, i * offset, 2.625f),
                        Orientation = new Axis(0, 0, 180),
                        Product = new LongSpanGolfDivider()
                    });
                }

                return collection;
            }
        }

        /// <summary>
        /// Creates collection of dividers for single facing back.
        /// </summary>
        private ProductList<IProduct> DividersSingle
        {
            get
            {
                var collection = new ProductList<IProduct>();

                int count = GetDividersCount();
                float offset = Width / (count + 1);

                for (int i = 1; i <= count; i++)
                {
                    collection.Add(new PlaceHolder
                    {
                        Location = new Tortatia.MoDraw.Location(1.25f, i * offset, 2.625f),
                        Orientation = new Axis(0, 0, 0),
                        Product = new LongSpanGolfDivider()
                    });
                }

                return collection;
            }
        }
        #endregion
        #region Isometric specific code

        /// <summary>
        /// Draws base shelf 3D using IsometricNET API.
        /// </summary>
        /// <param name="drawer">Instance of IsometricDrawer for drawing 3D shape.</param>
        public void DrawIsometric(Drawing drawer)
        {
            if (DoubleFace)
            {
                drawer.DrawBox(Width - 1 - 0.1f, 0, 0, 0.1f, Depth, 5.125f);
                foreach (var divider in DividersDouble.Cast<PlaceHolder>())
                {
                    var location = new Tortatia.MoDraw.Location
                    {
                        X = divider.Location.Y - 0.3125f,
                        Y = Depth / 2,
                        Z = 2.25f
                    };
                    // Each divider in the isometric view is a 0.625 square bar 12 long, centred on
                    // its position along the width by the 0.3125 half-width offset. This loop
                    // draws the front-face bars, which run outward from the centre line.
                    drawer.DrawBox(location.X, location.Y + 0.625f, location.Z, 0.625f, 12, 0.625f);
                }
                drawer.DrawBox(1, Depth / 2 - 0.625f, 0.8125f, Width - 2, 1.25f, 3.5f);
                foreach (var divider in DividersDouble.Cast<PlaceHolder>())
                {
                    var location = new Tortatia.MoDraw.Location
                    {
                        X = divider.Location.Y - 0.3125f,
                        Y = Depth / 2,
                        Z = 2.25f
                    };
                    // This loop draws the back-face bars, which run the other way from the centre
                    // line, so they start 12 plus 0.625 before it.
                    drawer.DrawBox(location.X, location.Y - 0.625f - 12, location.Z, 0.625f, 12, 0.625f);
                }
                drawer.DrawBox(1, 0, 0, 0.1f, Depth, 5.125f);
            }
            else
            {
                drawer.DrawBox(1, Depth - 1.25f, 0, Width - 2, 1.25f, 3.5f);
                // The single-face branch uses DividersDouble only for its Y positions, which are
                // the same as the single layout. Each position is yielded twice, so every bar here
                // is drawn twice at the same place.
                foreach (var divider in DividersDouble.Cast<PlaceHolder>())
                {
                    var location = new Tortatia.MoDraw.Location
                    {
                        X = divider.Location.Y - 0.3125f,
                        Y = Depth - 1.25f,
                        Z = 2.25f
                    };
                    drawer.DrawBox(location.X, location.Y - 0.625f - 12, location.Z, 0.625f, 12, 0.625f);
                }
            }
        }

        #endregion
        #region Layout specific code

        /// <summary>
        /// Draws layout view by using specified canvas graphics.
        /// </summary>
        /// <param name="drawer">Instance of Graphics2D canvas for drawing product.</param>
        public void DrawLayout(IGraphics2D drawer)
        {

        }

        /// <summary>
        /// Draws layout view of front panel using specified canvas graphics.
        /// </summary>
        /// <param name="drawer">Instance of Graphics2D canvas for drawing product.</param>
        public void DrawFront(IGraphics2D drawer)
        {
            if (DoubleFace)
            {
                drawer.DrawRectangle(0, 0, Depth, 5.125, Color.Black, Color.White);
            }
            else
            {
                drawer.DrawRectangle(0, 4.8125, 12, 0.625, Color.Black, Color.White);
            }
        }

        /// <summary>
        /// Draws layout view of side panel using specified canvas graphics.
        /// </summary>
        /// <param name="drawer">Instance of Graphics2D canvas for drawing product.</param>
        public void DrawSide(IGraphics2D drawer)
        {
            drawer.Save();
            drawer.DrawRectangle(0, 0.8125, Width, 3.5, Color.Black, Color.White);
            // Divider circles are placed by cumulative translation, each shifting the origin by
            // one more step. The Save and Restore around this call undo the total shift.
            DrawSideDividers(drawer, GetDividersCount());
            drawer.Restore();
        }
        #endregion
        #region Drawing 3D

        /// <summary>
        /// Draws 3D shape by using specified instance of drawer.
        /// </summary>
        /// <param name="drawer">Your own implementation of drawer interface.</param>
        public void Render(Foundation.Drawing3D.IDrawer3D drawer)
        {
            foreach (var child in Children)
            {
                child.Render(drawer);
            }
        }

        #endregion
        #region Calculating products (material)

        /// <summary>
        /// Calculates bill of material.
        /// </summary>
        /// <param name="quote">Instance of quote for adding posible products.</param>
        public void Calculate(BOM quote)
        {
            foreach (var child in Children)
            {
                child.Calculate(quote);
            }
        }

        #endregion
        #region Private helper methods

        /// <summary>
        /// Draws single divider in the layout.
        /// </summary>
        private static void DrawSideDivider(IGraphics2D drawer)
        {
            drawer.DrawCircle(0, 2.5625f, 0.3125f, Color.Black, Color.White);
        }

        /// <summary>
        /// Draws specified count of dividers in the layout.
        /// </summary>
        private void DrawSideDividers(IGraphics2D drawer, int count)
        {
            float offset = Width / (count + 1);

            for (int i = 0; i < count; i++)
            {
                drawer.Translate(offset, 0);
                DrawSideDivider(drawer);
            }
        }
        /// <summary>
        /// Gets count by math algorhytm, each column will contain 12.0 inches of space and support member will have 
        /// 12 inches of step between dividers
        /// </summary>
        /// <returns>Returns count of dividers.</returns>
        private int GetDividersCount()
        {
            // One divider fewer than whole 12-inch bays, e.g. Width 48 gives 3 and Width 50 gives
            // floor(3.17) = 3. Widths under 24 give zero or a negative count, and the loops then
            // add nothing.
            return (int)Floor(Width / 12f - 1);
        }

        #endregion
    }
}
