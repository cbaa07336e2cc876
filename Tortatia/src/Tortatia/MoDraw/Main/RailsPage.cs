/*
 * Prints a room's rails view as a page, either the whole room or only a given rectangle clipped
 * out of it. Print sets up the room, opens the Rails view, optionally draws the page layout and
 * refits the matrix to the area, then draws the room under that matrix and restores the drawer
 * state before closing the view.
 */
using System.Drawing;
using Foundation;
using Foundation.Canvas;
using Tortatia.Products.Shared;
using Utils.Geometry;
using Rectangle = System.Drawing.Rectangle;

namespace Tortatia.MoDraw.Main
{
    public class RailsPage : GenericPage
    {
        /// <summary>
        /// Empty means print the whole room; a non-empty rectangle selects and clips a sub-region.
        /// </summary>
        public RectangleF RoomRect = RectangleF.Empty;

        public RailsPage(Room room)
        {
            Room = room;
        }

        public RailsPage(Room room, RectangleF rectangle)
        {
            Room = room;
            RoomRect = rectangle;
        }

        public override string GetName()
        {
            return "Rails " + Room.RoomName();
        }

        public override void Print(IGraphics2D drawer, Utils.Core.Matrix3x3 matrix, Rectangle margins, bool showExtra, bool adjust)
        {
            InitializeRoom();

            BeginRoom(RoomView.View.Rails);

            RectangleF viewArea = RoomRect.IsEmpty ? Room.GetRectangle() : RoomRect;

            if (showExtra)
            {
                // The area grows by 15 before ConfigMatrix maps it into the inner margins left by
                // the layout.
                var layoutViewArea = GeometryService.IncreaseRect(viewArea, 15);
                PrintLayout(drawer, matrix, margins, "Rails Layout", "", false);
                ConfigMatrix(matrix, GetInnerMargins(margins), layoutViewArea);
            }

            drawer.Save();
            drawer.MultipleMatrix(matrix);
            drawer.SetOriginMatrix();
            if (!RoomRect.IsEmpty)
            {
                drawer.SetClip(viewArea);
            }

            PrintRegion.RunDisabled(() =>
            {
                Room.Draw(drawer);
            });

            // Matches the SetClip above and must run before Restore, so the clip is cleared only
            // when it was set.
            if (!RoomRect.IsEmpty)
            {
                drawer.ResetClip();
            }

            drawer.Restore();

            EndRoom();
        }
    }
}
