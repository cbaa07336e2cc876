/*
 * Prints the current room's floor in the Plywood view as a page with a legend beside it,
 * optionally limited to a given rectangle. When extras are shown, the legend is measured first by
 * drawing the room into a FakeGraphics2D and bounding the legend, and the page matrix is fitted to
 * the room plus legend.
 */
using System.Drawing;
using Foundation.Canvas;
using Utils.Core;
using Utils.Geometry;
using Rectangle = System.Drawing.Rectangle;

namespace Tortatia.MoDraw.Main
{
    public class WoodFloorPage : GenericPage
    {
        /// <summary>
        /// Empty means the whole room is printed; any other value becomes both the printed area and
        /// the clip.
        /// </summary>
        public RectangleF RoomRect = RectangleF.Empty;

        public WoodFloorPage(Room room)
        {
            this.Room = room;
        }

        public WoodFloorPage(Room room, RectangleF rectangle)
        {
            this.Room = room;
            this.RoomRect = rectangle;
        }

        public override string GetName()
        {
            return "Wood Floor " + this.Room.RoomName();
        }

        public override void Print(IGraphics2D drawer, Matrix3x3 matrix, Rectangle margins, bool showExtra, bool adjust)
        {
            this.InitializeRoom();
            this.BeginRoom(Tortatia.Products.Shared.RoomView.View.Plywood);
            Legend.Instance.Clear();

            // Room is replaced by the project's current room before anything is measured or drawn.
            this.Room = MoDrawMain.Instance.Project.CurrentRoom;
            RectangleF Rectangle = (this.RoomRect.IsEmpty) ? this.Room.GetRectangle() : this.RoomRect;

            // The legend sits 25 units right of the area, at its bottom edge.
            float X = Rectangle.X + Rectangle.Width + 25;
            float Y = (Rectangle.Y + Rectangle.Height);

            if (showExtra)
            {
                // The margin is 5% of the longer side, for example 20 for a 400 by 200 area, added
                // around both the area and the legend.
                float Offset = MathService.Max(Rectangle.Width, Rectangle.Height) * 0.05f;

                RectangleF PrintArea = GeometryService.IncreaseRect(Rectangle, Offset);
                RectangleF LegendArea = this.GetLegendRectangle(drawer, X, Y);
                if (!LegendArea.IsEmpty)
                {
                    LegendArea = GeometryService.IncreaseRect(LegendArea, Offset);
                    PrintArea = RectangleF.Union(PrintArea, LegendArea);
                }

                this.PrintLayout(drawer, matrix, margins, "Wood Floor Layout", "", false);
                this.ConfigMatrix(matrix, this.GetInnerMargins(margins), PrintArea);
            }

            drawer.Save();
            drawer.MultipleMatrix(matrix);
            drawer.SetOriginMatrix();
            // Cleared again because the measuring pass filled the legend; the real draw below
            // refills it.
            Legend.Instance.Clear();

            if (!this.RoomRect.IsEmpty)
            {
                drawer.SetClip(Rectangle);
            }

            PrintRegion.RunDisabled(() =>
            {
                this.Room.Draw(drawer);
            });

            if (!this.RoomRect.IsEmpty)
            {
                drawer.ResetClip();
            }

            Legend.Instance.Draw(drawer, X, Y);

            drawer.Restore();
            this.EndRoom();
        }

        /// <summary>
        /// Returns an empty rectangle when the room puts nothing visible in the legend, so the
        /// print area stays the room alone.
        /// </summary>
        private RectangleF GetLegendRectangle(IGraphics2D drawer, float x, float y)
        {
            Legend.Instance.Clear();

            PrintRegion.RunDisabled(() =>
            {
                this.Room.Draw(new FakeGraphics2D());
            });

            if (!Legend.Instance.IsVisible())
            {
                return RectangleF.Empty;
            }

            BoundsGraphics2D Bounds = new BoundsGraphics2D(true, drawer.TextHeight);
            Legend.Instance.Draw(Bounds, x, y);
            return Bounds.GetBounds();
        }
    }
}
