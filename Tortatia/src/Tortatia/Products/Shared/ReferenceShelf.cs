/*
 * Models a reference piece on a shelf within a section, and draws it in side, plan and elevation
 * views and in 3D. Its size comes from the shelf: it is 24 wide on shelves up to 30 wide and 30
 * wide on wider ones, and its depth equals the shelf depth. The side view also adds a circled
 * legend label.
 */
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoParts;
using Tortatia.Products.Shared;

namespace Tortatia.Products.Shared
{
    public class ReferenceShelf : Part
    {
        protected Section Section;
        protected Shelf Shelf;

        #region Properties
        public string Description
        {
            get
            {                
                // The product name fills the first line of the localized template.
                return string.Format(Globalization.GetDocumentText("{0}\r\nREFERENCE SHELF"), GetProduct());
            }            
        }
        #endregion

        #region Constructors
        public ReferenceShelf(Section section, Shelf shelf)
        {
            Section = section;
            Shelf = shelf;
        }
        #endregion

        public void DrawElevationB(IGraphics2D G, float x, float y)
        {
            G.DrawRectangle(x, y - 1.5f, Shelf.Depth, 1.5f);
        }

        public void DrawPlan(IGraphics2D G, float x, float y)
        {
            float w = Section.Width;
            float h = Section.Height;
            // A double-face section halves the width, so the dashed outline covers one face, inset
            // 2 on every side.
            if (Section.IsDoubleFace())
                w = w / 2f;
            G.SetDashMode(true);
            G.DrawRectangle(x + 2, y + 2, w - 4, h - 4);
            G.SetDashMode(false);
        }

        public override void DrawSide(IGraphics2D G, float x, float y)
        {
            Comment2D comment = new Comment2D();
            float width = GetReferenceWidth();
            // Centers the reference on the shelf: a shelf 36 wide gives width 30 drawn at x + 3.
            G.DrawRectangle(x + (Shelf.Width - width) / 2, y - 1.5f, width, 1.25f);
            // With the arrow hidden and all three points together, only the circled text shows,
            // 3.75 above the shelf.
            comment.Arrow.IsVisible = false;
            comment.IsCircled = true;
            comment.PtA.Create(x + Shelf.Width / 2, y - 3.75f);
            comment.PtB.Create(x + Shelf.Width / 2, y - 3.75f);
            comment.PtText.Create(x + Shelf.Width / 2, y - 3.75f);
            comment.Text = Legend.Instance.AddItem(Description, true);
            comment.Draw(G);
        }

        public float GetReferenceDepth()
        {
            return Shelf.Depth;
        }

        public float GetReferenceWidth()
        {
            if (Shelf.Width <= 30)
                return 24;
            return 30;
        }

        public override void Render(IDrawer3D G3D)
        {
            float dx = GetReferenceWidth();
            float dz = GetReferenceDepth();
            G3D.Save();
            // dz equals the shelf depth, so the x shift is 0, and y centers the piece on the
            // section height. Save and Restore keep this shift out of later drawing.
            G3D.Translate(Shelf.Depth - dz, (Section.Height - dx) / 2, 0);
            //Reference
            G3D.DrawCube(0, 0, -1.5, dz, dx, 1.25);
            // Thin vertical strips and 2-wide horizontal strips are added just past each end of
            // the reference.
            G3D.DrawCube(0, -0.2f, -1.7f, dz, 0.1f, 1.7f);
            G3D.DrawCube(0, -0.2f, -1.7f, dz, 2, 0.1f);
            G3D.DrawCube(0, dx + 0.1f, -1.6f, dz, 0.1f, 1.6f);
            G3D.DrawCube(0, dx + 0.1f - 2, -1.6f, dz, 2, 0.1f);
            G3D.Restore();
        }
    }
}
