/*
 * Prints the general layout plan of a room. Print switches to the layout view of the page's room
 * and can draw the border and title block, fitting the plan into the remaining space. It then
 * draws the room clipped to the chosen rectangle and restores the previous view and the text
 * ratio.
 */
using System.Windows;
using S = System;
using System.Drawing;
using Foundation.Windows;
using Foundation.Canvas;
using Utils.Core;
using Utils.Geometry;
using Tortatia.Products.Shared;
using Rectangle = System.Drawing.Rectangle;

namespace Tortatia.MoDraw.Main
{
    public class GeneralPage : GenericPage
    {
        /// <summary>
        /// Empty means the whole room rectangle is printed; otherwise only this region is.
        /// </summary>
        public RectangleF RoomRect = RectangleF.Empty;

        public GeneralPage(Room room)
        {
            Room = room;
        }

        public GeneralPage(Room room, RectangleF rectangle)
        {
            Room = room;
            RoomRect = rectangle;
        }

        public override string GetName()
        {
            return "General " + Room.RoomName();
        }

        public override void Print(IGraphics2D drawer, Matrix3x3 matrix, Rectangle margins, bool showExtra, bool adjust)
        {
            Item2D.TextRatio = Room.GetTextRatio();

            InitializeRoom();
            BeginRoom(RoomView.View.Layout);

            RectangleF roomRect = (RoomRect.IsEmpty) ? Room.GetRectangle() : RoomRect;

            if (showExtra)
            {
                // Pads by 5% of the larger side, so a 400 by 300 region gets 20 added around it
                // before fitting.
                float margin = MathService.Max(roomRect.Width, roomRect.Height) * 0.05f;
                RectangleF relRect = GeometryService.IncreaseRect(roomRect, margin);

                PrintLayout(drawer, matrix, margins, "General View", "*VERIFY DIMENSION ON SITE", true);

                ConfigMatrix(matrix, GetInnerMargins(margins), relRect);
            }

            drawer.Save();
            drawer.MultipleMatrix(matrix);
            drawer.SetOriginMatrix();
            drawer.SetClip(roomRect);

            PrintRegion.RunDisabled(delegate
            {
                Room.Draw(drawer);
            });

            drawer.ResetClip();
            drawer.Restore();

            EndRoom();
            // Resets the text scaling set at the start so that later drawing is not affected.
            Item2D.TextRatio = 1;
        }
    }
}
