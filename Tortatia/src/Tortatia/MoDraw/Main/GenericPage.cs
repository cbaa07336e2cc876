/*
 * Base for printable pages tied to one room. A page remembers the room that is current when it is
 * constructed, and InitializeRoom makes that room current again before printing. Subclasses
 * override Print and usually call PrintLayout to flip the matrix into page coordinates and draw
 * the border and title block. They then call ConfigMatrix to fit their content into
 * GetInnerMargins, and use BeginRoom and EndRoom to switch the room view around drawing.
 */
using System;
using System.Windows;
using S = System;
using System.Drawing;
using Foundation.Windows;
using Foundation.Canvas;
using Utils.Core;
using Tortatia.Products.Shared;
using Rectangle = System.Drawing.Rectangle;

namespace Tortatia.MoDraw.Main
{
    public class GenericPage
    {
        /// <summary>
        /// There is a single slot, so BeginRoom and EndRoom must be paired and not nested.
        /// </summary>
        protected RoomView.View LastView;
        protected Room Room;
        // When disabled, no title block is drawn and the page takes up the full sheet.
        public bool HasLayout = true;
        public GenericPage()
        {
            Room = MoDrawMain.Instance.Project.CurrentRoom;
        }

        public virtual string GetName()
        {
            return "";
        }

        public void InitializeRoom()
        {
            MoDrawMain.Instance.Project.CurrentRoom = Room;
        }

        public void Print(IGraphics2D drawer, Matrix3x3 matrix, Rectangle margins)
        {
            // The short form prints with both showExtra and adjust set to true.
            Print(drawer, matrix, margins, true, true);
        }

        public virtual void Print(IGraphics2D drawer, Matrix3x3 matrix, Rectangle margins, bool showExtra, bool adjust)
        {

        }

        protected void BeginRoom(RoomView.View eView)
        {
            LastView = RoomView.Current;
            RoomView.Current = eView;
        }

        protected void ConfigMatrix(Matrix3x3 matrix, RectangleF printRect, RectangleF viewRect)
        {
            // Fits the view into the print area with one uniform scale. Example: a print area of
            // 800 by 500 and a view of 400 by 200 at (10, 20) give scales 2 and 2.5, so scale 2, w
            // 400, h 250 and translation (-10, 5), which centres the view vertically. A zero view
            // width or height gives an infinite float ratio rather than an exception.
            float scaleX = printRect.Width / viewRect.Width;
            float scaleY = printRect.Height / viewRect.Height;
            float scale = Math.Min(scaleX, scaleY);
            float w = printRect.Width / scale;
            float h = printRect.Height / scale;

            matrix.Scale(scale, scale);
            matrix.Translate((w - viewRect.Width) / 2.0f - viewRect.X, (h - viewRect.Height) / 2.0f - viewRect.Y);
        }

        protected void EndRoom()
        {
            RoomView.Current = LastView;
        }
        /// <summary>
        /// Returns the drawable part of the page, without the title block.
        /// </summary>
        /// <param name="margins">The margins of the page</param>
        /// <returns>Rectangle with inner part of the page</returns>
        protected RectangleF GetInnerMargins(Rectangle margins)
        {
            // The origin is 0,0 because PrintLayout has already moved the matrix to the margin
            // corner and above the title block; a 1000-high area with layout leaves 800.
            return new RectangleF(0, 0, margins.Width, margins.Height  - GetBottomHeight(margins));
        }

        protected virtual string GetRoomName()
        {
            return MoDrawMain.Instance.Project.CurrentRoom.RoomName();
        }

        protected void PrintLayout(IGraphics2D drawer, Matrix3x3 matrix, Rectangle marginBounds, string title, string comment, bool showLegend)
        {
            // Flips the y axis and moves the origin to the bottom-left corner of the margins. This
            // runs even without layout, so callers always work in the same frame.
            matrix.Scale(1, -1);
            matrix.Translate(marginBounds.X, -marginBounds.Height - marginBounds.Y);

            if (HasLayout == false)
                return;

            drawer.Save();
            drawer.MultipleMatrix(matrix);
            drawer.SetOriginMatrix();
            drawer.DrawRectangle(0, 0, marginBounds.Width, marginBounds.Height);
            drawer.Restore();

            PrintLayout_TitleBlock(drawer, matrix, marginBounds.Width, GetBottomHeight(marginBounds), title, comment);

            // Shifts the origin up past the title block so that later content sits above it.
            matrix.Translate(0, GetBottomHeight(marginBounds));


            drawer.Save();
            drawer.MultipleMatrix(matrix);
            drawer.SetOriginMatrix();
            
            // Restrict drawing to the area above the title block.
            drawer.GetGdiGraphics().SetClip(new RectangleF(0, 0, marginBounds.Width, marginBounds.Height - GetBottomHeight(marginBounds)));
            drawer.Restore();
        }

        protected void PrintLayout_TitleBlock(IGraphics2D drawer, Matrix3x3 matrix, float width, float height, string title, string comment)
        {
            TitleBlockViewer blk = new TitleBlockViewer();

            if (HasLayout == false)
                return;

            // Works on a clone so the caller's matrix is unchanged. The title block is drawn in an
            // 11 by 1.6 frame stretched to width by height.
            Matrix3x3 m = matrix.Clone();

            m.Scale(width / 11.0f, height / 1.6f);

            drawer.Save();
            drawer.MultipleMatrix(m);
            drawer.SetOriginMatrix();
            blk.Infos.Title = title;
            blk.Infos.Comment = comment;
            blk.Infos.Room = GetRoomName();
            blk.Draw(drawer, 0, 0);
            drawer.Restore();
        }

        /// <summary>
        /// Same flip and border as PrintLayout, but with no title block, clip or upward shift.
        /// </summary>
        protected void SetupLayout(IGraphics2D drawer, Matrix3x3 matrix, Rectangle margins)
        {
            matrix.Scale(1, -1);
            matrix.Translate(margins.X, -margins.Height - margins.Y);

            drawer.Save();
            drawer.MultipleMatrix(matrix);
            drawer.SetOriginMatrix();
            drawer.DrawRectangle(0, 0, margins.Width, margins.Height);
            drawer.Restore();
        }

        private float GetBottomHeight(Rectangle margins)
        {
            // A fifth of the margin height when a title block is drawn, otherwise 0; for example,
            // 1000 gives 200.
            return (HasLayout) ? margins.Height / 5.0f : 0;
        }
    }
}
