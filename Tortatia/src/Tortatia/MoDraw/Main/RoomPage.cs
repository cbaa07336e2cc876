/*
 * A printable page for one room. Print draws the room into the supplied drawer, optionally inside
 * a titled layout frame. It wraps the drawing in Save/Restore and BeginRoom/EndRoom and clips it
 * to the room rectangle.
 */
using Foundation;
using Foundation.Canvas;
using System.Drawing;
using Utils.Core;
using Utils.Geometry;
using Rectangle = System.Drawing.Rectangle;

namespace Tortatia.MoDraw.Main
{
    public class RoomPage : GenericPage
    {
        /// <summary>
        /// Not Empty: Not Auto Fit
        /// </summary>
        public RectangleF RoomRect = RectangleF.Empty;

        /// <summary>
        /// An empty roomRect makes Print fit the room's own rectangle. Any other value is used as
        /// given.
        /// </summary>
        public RoomPage(Room room, RectangleF roomRect)
        {
            Room = room;
            RoomRect = roomRect;
        }

        public override string GetName()
        {
            return string.Format(Globalization.GetDocumentText("Room {0}"), Room.RoomName());
        }

        public override void Print(IGraphics2D drawer, Matrix3x3 matrix, Rectangle margins, bool showExtra, bool adjust)
        {
            InitializeRoom();
            BeginRoom(Tortatia.Products.Shared.RoomView.View.Room);

            // For example, a room 400 by 200 with an empty RoomRect uses Room.GetRectangle(), and
            // its larger side, 400, gives extra = 20 when showExtra is set.
            RectangleF roomRect = RoomRect.IsEmpty ? Room.GetRectangle() : RoomRect;

            if (showExtra == true)
            {
                float extra = MathService.Max(roomRect.Width, roomRect.Height) * 0.05f;
                RectangleF plan = GeometryService.IncreaseRect(roomRect, extra);
                PrintLayout(drawer, matrix, margins, "Room View", "", false);
                ConfigMatrix(matrix, GetInnerMargins(margins), plan);
            }

            // Save and Restore bracket the matrix change and the clip, so the caller's drawer
            // state comes back after printing. EndRoom likewise pairs with the BeginRoom above.
            drawer.Save();

            drawer.MultipleMatrix(matrix);

            drawer.SetOriginMatrix();
            drawer.SetClip(roomRect);

            PrintRegion.RunDisabled(() =>
            {
                Room.Draw(drawer);
            });

            drawer.ResetClip();

            drawer.Restore();
            EndRoom();
        }
    }
}
