/*
 * Draws one shelf into a 3D scene, choosing where and how to place it from the shelf's face
 * settings. Render saves the drawer state, moves to the shelf's position along the third axis, and
 * dispatches to one of three placement methods. Each placement method sets an origin and then
 * calls RenderShelf, which draws the shelf body and, if there is one, a reference shelf in the
 * system material. Render's final Restore undoes every translation and origin change made by the
 * branches.
 */
using Foundation.Drawing3D;

namespace Tortatia.Products.Shared
{
    public class ShelfDrawer3D
    {
        protected Shelf Shelf;

        public ShelfDrawer3D(Shelf Shelf)
        {
            this.Shelf = Shelf;
        }

        /// <summary>
        /// Save and Restore bracket the whole draw, so the single-side branches can move the origin
        /// freely without affecting later drawing. A shelf that is not double-faced always takes
        /// the single-face path; a double-faced one is drawn full depth or back to back.
        /// </summary>
        public void Render(IDrawer3D G3D)
        {
            G3D.Save();
            G3D.Translate(0, 0, Shelf.GetPosition());

            if (Shelf.DoubleFace == false)
                RenderSingleFace(G3D);
            else if (Shelf.IsFullDepth())
                RenderFullDepth(G3D);
            else
                RenderBackToBack(G3D);

            G3D.Restore();
        }
        /// <summary>
        /// Places the faces on either side of the carriage's centre line, each half a gap away from
        /// it. With a carriage width of 100 and a gap of 4, the left face starts at 48 and the
        /// right at 52.
        /// </summary>
        private void RenderBackToBack(IDrawer3D G3D)
        {
            float width = Shelf.GetSection().Carriage.GetCarriageWidth();
            float gap = Shelf.GetSection().GetSystem().Shelving().GetBackToBackGap();

            switch(Shelf.Side)
            {
                case Shelf.ShelfSide.Left:
                    // The left face is placed at the section height with a last argument of 180,
                    // the same form used for every mirrored face in this class.
                    G3D.SetOrigin(width / 2 - gap / 2, Shelf.GetSection().Height, 0, 0, 0, 180);
                    RenderShelf(G3D);
                    break;
                case Shelf.ShelfSide.Right:
                    G3D.Translate(width / 2 + gap / 2, 0, 0);
                    RenderShelf(G3D);
                    break;
                // Each face gets its own Save and Restore, so the right face is translated from
                // the shared base and not from the left face's origin.
                case Shelf.ShelfSide.Both:
                    G3D.Save();
                    G3D.SetOrigin(width / 2f - gap / 2f, Shelf.GetSection().Height, 0, 0, 0, 180);
                    RenderShelf(G3D);
                    G3D.Restore();
                    G3D.Save();
                    G3D.Translate(width / 2f + gap / 2f, 0, 0);
                    RenderShelf(G3D);
                    G3D.Restore();
                    break;
            }
        }

        /// <summary>
        /// Only the Left and Right values are handled; any other closing side draws nothing. The
        /// right case places the origin at the full shelf depth so the mirrored shelf spans the
        /// same space.
        /// </summary>
        private void RenderFullDepth(IDrawer3D G3D)
        {
            switch (Shelf.ClosingSide.Value)
            {
                case ClosingSide.Side.Left:
                    G3D.Translate(0, 0, 0);
                    RenderShelf(G3D);
                    break;
                case ClosingSide.Side.Right:
                    G3D.SetOrigin(Shelf.GetSection().GetShelfDepth(true), Shelf.GetSection().Height, 0, 0, 0, 180);
                    RenderShelf(G3D);
                    break;
            }
        }

        /// <summary>
        /// When the shelf has no abstract shelf, nothing is drawn, including any reference shelf.
        /// </summary>
        private void RenderShelf(IDrawer3D G3D)
        {
            var shelf = Shelf.GetAbstractShelf();
            if (shelf == null)
                return;
            shelf.Render(G3D);

            var referenceShelf = Shelf.GetReferenceShelf();
            if (referenceShelf != null)
            {
                // The material change is wrapped in Save and Restore so it does not carry over to
                // whatever is drawn next.
                G3D.Save();
                G3D.SetMaterial(Shelf.GetSection().Carriage.System.GetSystemMaterial());
                referenceShelf.Render(G3D);
                G3D.Restore();
            }
        }

        /// <summary>
        /// A single face sits against the closing side, offset by the back-to-back gap. With a
        /// carriage width of 100 and a gap of 4, a left-closed shelf starts at 4 and a right-closed
        /// one is mirrored from 96. If there is no shelving, nothing is drawn.
        /// </summary>
        private void RenderSingleFace(IDrawer3D G3D)
        {
            AbstractShelving shelving = Section.GetShelving(Shelf.GetSection());
            if ((shelving == null))
                return;

            switch (Shelf.ClosingSide.Value)
            {
                case ClosingSide.Side.Left:
                    G3D.Translate(shelving.GetBackToBackGap(), 0, 0);
                    RenderShelf(G3D);
                    break;
                case ClosingSide.Side.Right:
                    G3D.SetOrigin(Shelf.GetSection().Carriage.GetCarriageWidth() - shelving.GetBackToBackGap(), Shelf.GetSection().Height, 0, 0, 0, 180);
                    RenderShelf(G3D);
                    break;
            }
        }
    }
}
