using DrawingNET;
using Foundation.Canvas;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using ProductsNET;
using System.Collections.Generic;
using System.Drawing;

namespace Tortatia.Products.LongSpan
{
    /// <summary>
    /// Represents base shelf with mounted support member.
    /// </summary>
    public class LongSpanGolfBaseShelf : IProduct, IDrawableIsometric
    {
        #region Project specific properties
        /// <summary>
        /// Set to true to build a back-to-back unit: shelves, supports and bag counts are then made
        /// for two faces instead of one.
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

        /// <summary>
        /// Golf bag count that can fit on this shelf.
        /// </summary>
        public int GolfBagCount => (DoubleFace ? 2 : 1) * (int)System.Math.Floor(Width / 12f);
        #endregion
        #region Implementation of interface IProduct

        /// <summary>
        /// Child product collection of base shelf.
        /// </summary>
        public IEnumerable<IProduct> Children
        {
            // Order of groups matters only for render and BOM order. Every access rebuilds all
            // children from the current properties, so changes to Width, Depth or DoubleFace show
            // up on the next call.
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

        /// <summary>
        /// Creates collection of all cross member children.
        /// </summary>
        private ProductList<IProduct> CrossMembers
        {
            get
            {
                var collection = new ProductList<IProduct>();

                // Widths of 72 inches or more get three cross members, narrower ones two. They are
                // spaced evenly with equal gaps at both ends, e.g. Width 60 gives a 20-inch step
                // at 20 and 40, Width 72 gives an 18-inch step at 18, 36 and 54.
                int count = Width >= 72f ? 3 : 2;
                float offset = Width / (count + 1);

                for (int i = 1; i <= count; i++)
                {
                    collection.Add(new PlaceHolder
                    {
                        Location = new Tortatia.MoDraw.Location(0, offset * i, 0),
                        Orientation = new Axis(0, 0, 0),
                        Product = new LongSpanCrossMember { Depth = Depth }
                    });
                }

                return collection;
            }
        }

        /// <summary>
        /// Creates collection of shelfs.
        /// </summary>
        private ProductList<IProduct> Shelfs
        {
            get
            {
                if (!DoubleFace)
                {
                    return ShelfsSingle;
                }
                else
                {
                    return ShelfsDouble;
                }
            }
        }

        /// <summary>
        /// Creates collection of single facing shelf.
        /// </summary>
        private ProductList<IProduct> ShelfsSingle
        {
            get
            {
                return new ProductList<IProduct>
                {
                    new PlaceHolder
                    {
                        Location = new Tortatia.MoDraw.Location(0, 0, 0),
                        Orientation = new Axis(0, 0, 0),
                        Product = new LongSpanGolfShelf { DoubleFace = false, Width = this.Width, Depth = this.Depth}
                    }
                };
            }
        }

        /// <summary>
        /// Creates collection of double facing shelf.
        /// </summary>
        private ProductList<IProduct> ShelfsDouble
        {
            get
            {
                return new ProductList<IProduct>
                {
                    new PlaceHolder
                    {
                        // Each face of a double unit gets a shelf half the base depth deep,
                        // anchored at the centre line. The second is turned 180 degrees about the
                        // vertical axis and moved to the far end of the width so it faces the
                        // other way.
                        Location = new Tortatia.MoDraw.Location(Depth / 2f, 0, 0),
                        Orientation = new Axis(0, 0, 0),
                        Product = new LongSpanGolfShelf { DoubleFace = true, Width = this.Width, Depth = Depth / 2f }
                    },
                    new PlaceHolder
                    {
                        Location = new Tortatia.MoDraw.Location(Depth / 2f, this.Width, 0),
                        Orientation = new Axis(0, 0, 180),
                        Product = new LongSpanGolfShelf { DoubleFace = true, Width = this.Width, Depth = Depth / 2f }
                    }
                };
            }
        }

        /// <summary>
        /// Creates collection of all side members children.
        /// </summary>
        private ProductList<IProduct> SideMembers
        {
            get
            {
                return new ProductList<IProduct>
                {
                    new PlaceHolder
                    {
                        Location = new Tortatia.MoDraw.Location(0, 0, 0),
                        Orientation = new Axis(0, 0, 0),
                        Product = new LongSpanSideMember { Width = this.Width }
                    },
                    new PlaceHolder
                    {
                        Location = new Tortatia.MoDraw.Location(this.Depth, this.Width, 0),
                        Orientation = new Axis(0, 0, 180),
                        Product = new LongSpanSideMember { Width = this.Width }
                    }
                };
            }
        }

        /// <summary>
        /// Creates collection of all supports.
        /// </summary>
        private ProductList<IProduct> ShelfSupports
        {
            get
            {
                // Only a double unit gets a shelf support, placed on the centre line between the
                // two half-depth shelves. A single unit returns an empty list, not null.
                if (DoubleFace)
                {
                    return new ProductList<IProduct>
                    {
                        new PlaceHolder
                        {
                            Location = new Tortatia.MoDraw.Location(Depth / 2f, 0, 0),
                            Orientation = new Axis(0, 0, 0),
                            Product = new LongSpanShelfSupport { Width = this.Width }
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
        /// Draws base shelf 3D using IsometricNET API.
        /// </summary>
        /// <param name="drawer">Instance of IsometricDrawer for drawing 3D shape.</param>
        public void DrawIsometric(Drawing drawer)
        {
            // Each shelf panel is inset 1 inch at either end and its depth is half the base minus
            // 1.25, so the two tilted halves plus end rails fill the full depth. For example Depth
            // 24 gives panels 11.25 deep.
            var width = this.Width - 2;
            var size = this.Depth / 2 - 1.25f;


            if (DoubleFace)
            {
                drawer.DrawBox(1, Depth - 1.25f, 0, Width - 2, 1.25f, 2);
                // Each tilted panel is drawn between Push and PopContext so the 4.5-degree
                // rotation does not carry over into the boxes drawn after it. The two faces tilt
                // in opposite directions about the X axis.
                drawer.PushContext();
                drawer.Translate(1, Depth / 2, 0);
                drawer.Rotate(4.5f, 1, 0, 0);
                drawer.DrawBox(0, 0, 0, width, size, 1);
                drawer.PopContext();
                drawer.DrawBox(1, Depth / 2 - 0.5f, 1, Width - 2, 1, 4);
                drawer.PushContext();
                drawer.Translate(1, 1.25f, 1);
                drawer.Rotate(-4.5f, 1, 0, 0);
                drawer.DrawBox(0, 0, 0, width, size, 1);
                drawer.PopContext();
                drawer.DrawBox(1, 0, 0, Width - 2, 1.25f, 2);
            }
            else
            {
                drawer.DrawBox(1, Depth - 1.25f, 0, Width - 2, 1.25f, 2);
                drawer.DrawBox(1, Depth - 1, 1, Width - 2, 1, 4);
                drawer.PushContext();
                drawer.Translate(1, 1.25f, 1);
                drawer.Rotate(-4.5f, 1, 0, 0);
                drawer.DrawBox(0, 0, 0, width, Depth - 2.5f, 1);
                drawer.PopContext();
                drawer.DrawBox(1, 0, 0, Width - 2, 1.25f, 2);
            }
        }

        /// <summary>
        /// Draws layout view by using specified canvas graphics.
        /// </summary>
        /// <param name="drawer">Instance of Graphics2D canvas for drawing product.</param>
        public void DrawLayout(IGraphics2D drawer)
        {
            
        }

        /// <summary>
        /// Draws 3D shape by using specified instance of drawer.
        /// </summary>
        /// <param name="drawer">Your own implementation of drawer interface.</param>
        public void Render(Foundation.Drawing3D.IDrawer3D drawer)
        {
            // The base shelf draws nothing of its own in 3D. Everything comes from its child
            // placeholders.
            foreach (var child in Children)
            {
                child.Render(drawer);
            }
        }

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

        /// <summary>
        /// Draws layout view of front panel using specified canvas graphics.
        /// </summary>
        /// <param name="drawer">Instance of Graphics2D canvas for drawing product.</param>
        public void DrawFront(Foundation.Canvas.IGraphics2D drawer)
        {
            if (DoubleFace)
            {
                drawer.Save();

                // Origin is moved to the centre of the depth so both halves can be drawn from zero
                // outward, one to +Depth/2 and one to -Depth/2, each as a flat and a 4.5-degree
                // tilted outline.
                drawer.Translate(Depth / 2, 0);
                drawer.DrawLine(0, 0, 0, 5.125f);

                drawer.Save();
                drawer.DrawRectangle(0, 0, Depth / 2, 0.75f, Color.Black, Color.White);
                drawer.Rotate(4.5f);
                drawer.DrawRectangle(0, 0, Depth / 2, 0.75f, Color.Black, Color.White);
                drawer.Restore();

                drawer.Save();
                drawer.DrawRectangle(-Depth / 2, 0, Depth / 2, 0.75f, Color.Black, Color.White);
                drawer.Rotate(-4.5f);
                drawer.DrawRectangle(-Depth / 2, 0, Depth / 2, 0.75f, Color.Black, Color.White);
                drawer.Restore();

                drawer.Restore();
            }
            else
            {
                drawer.Save();
                drawer.DrawRectangle(0, 0, Depth, 0.75f, Color.Black, Color.White);
                drawer.Rotate(4.5f);
                drawer.DrawRectangle(0, 0, Depth, 0.75f, Color.Black, Color.White);
                drawer.Restore();
            }
        }

        /// <summary>
        /// Draws layout view of side panel using specified canvas graphics.
        /// </summary>
        /// <param name="drawer">Instance of Graphics2D canvas for drawing product.</param>
        public void DrawSide(IGraphics2D drawer)
        {
            drawer.Save();
            drawer.DrawRectangle(0, 0, Width, 5.2f, Color.Black, Color.White);
            drawer.DrawRectangle(0, 0, Width, 2.0f, Color.Black, Color.White);
            drawer.Restore();
        }

        #endregion
    }
}
