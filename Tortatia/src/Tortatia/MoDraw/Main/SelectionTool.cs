/*
 * Lets a left click in the 3D iso view pick a shelf and, with Alt held, drag it vertically. A left
 * press clears the old selection, hit-tests the main drawing and walks up from the hit node to the
 * nearest ShelfEntry tag. The shelf becomes current only if its group shelf is modifiable. While
 * dragging, each move and the release add the pointer's absolute Y offset from the press point to
 * the shelf's starting position. The current shelf is held in a static field, so all instances
 * share it.
 */
using System.Windows.Forms;
using DrawingNET;
using AlsaRo;
using OpenTK;
using Tortatia.Products.Shared;

namespace Tortatia.MoDraw.Main
{
    public class SelectionTool : Tool
    {
        /// <summary>
        /// Static, so the selected shelf is shared by every SelectionTool instance and persists
        /// until the next left press resets it.
        /// </summary>
        public static Shelf Current;
        private readonly IsoView IsoView;
        private bool Moving = false;
        private Vector3 MovingStart;
        /// <summary>
        /// Shelf position captured at the Alt press; each move adds the whole drag offset to this
        /// value rather than to the current position, so offsets never pile up.
        /// </summary>
        private float OrigPosition = 0;

        public SelectionTool(IsoView isoView)
        {
            IsoView = isoView;
        }

        public override void MouseDown(Vector3 position, MouseButtons buttons)
        {
            if (buttons == MouseButtons.Left)
            {
                // Without edit rights a press neither changes the selection nor starts a drag.
                if (!MoClient.MoClientAccess.CanEditDocument()) return;
                StartMoving(position);
            }
        }

        public override void MouseMove(Vector3 position, MouseButtons buttons)
        {
            if (Moving)
            {
                MoveShelf(position);
            }
        }

        public override void MouseUp(Vector3 position, MouseButtons buttons)
        {
            if (Moving)
            {
                MoveShelf(position);
            }
            Moving = false;
        }

        public override void MouseWheel( Vector3 position, int delta, MouseButtons buttons )
        {

        }

        /// <summary>
        /// Both points are converted to absolute coordinates before subtracting, so the delta is in
        /// drawing units: a press at absolute Y 100 and a pointer at 130 give delta Y 30.
        /// </summary>
        Vector3 GetDelta(Vector3 pointer)
        {
            Vector3 now = Canvas.ScreenToAbsolute(pointer);
            Vector3 prev = Canvas.ScreenToAbsolute(this.MovingStart);
            return Vector3.Subtract(now, prev);
        }

        /// <summary>
        /// Recurses up the Parent chain to the first node tagged with a ShelfEntry, returning null
        /// once it passes the root without one.
        /// </summary>
        ShelfEntry GetShelfEntry(Node node)
        {
            if (node == null) return null;
            if (node.Tag is ShelfEntry) return node.Tag as ShelfEntry;
            return GetShelfEntry(node.Parent);
        }

        void MoveShelf(Vector3 pointer)
        {
            if (Current == null) return;
            
            var delta = GetDelta(pointer);
            // Only the Y component is used: OrigPosition 500 and delta Y -20 put the shelf at 480.
            float position = OrigPosition + delta.Y;

            Current.GetSection().GetGroupShelf().MoveShelf( Current.GetSection(), position );
            IsoView.UpdateDrawing();
        }

        void ResetCurrentShelf()
        {
            if (Current == null) return;
            Current.IsSelected = false;
            Current = null;
        }

        Shelf SelectShelf(Vector3 pointer)
        {
            SelectionDrawer selDrawer = new SelectionDrawer();
            selDrawer.Select(Canvas.GetMainDrawing(), pointer);

            var hit = GetShelfEntry(selDrawer.SelectedNode);
            if( hit == null ) return null;

            return hit.Tag as Shelf;
        }

        void SetCurrentShelf(Shelf shelf)
        {
            if (shelf == null) return;
            var groupShelf = shelf.GetSection().GetGroupShelf();
            // A non-modifiable group leaves the shelf unselected and Current null.
            if (groupShelf.IsModifiable == false) return;

            shelf.IsSelected = true;
            groupShelf.SelectedShelf = shelf;
            SelectionTool.Current = shelf;
        }

        void StartMoving(Vector3 pointer)
        {
            // Cleared before the hit test, so a click on empty space deselects.
            ResetCurrentShelf();

            var shelf = SelectShelf(pointer);
            SetCurrentShelf(shelf);
            IsoView.UpdateDrawing();

            MovingStart = pointer;
            // A drag starts only if a shelf was hit and Alt is held; if its group was not
            // modifiable, Current stays null and MoveShelf returns at once.
            if (shelf != null && (Control.ModifierKeys & Keys.Alt) == Keys.Alt)
            {
                OrigPosition = shelf.Position;
                Moving = true;
            }
        }
    }
}
