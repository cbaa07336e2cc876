using System.Windows.Forms;
using Foundation.Canvas;
using Tortatia.Products.Shared;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Master tool for the elevation canvas. A left click is delegated to one
    /// sub tool depending on what gets selected:
    /// <list type="bullet">
    ///   <item> a slat wall -> <see cref="SlatWallEditorTool2D"/></item>
    ///   <item> a shelf -> <see cref="ShelfEditorTool2D"/></item>
    ///   <item> anything else -> default selection behaviour</item>
    /// </list>
    /// <see cref="Normal"/> is the <see cref="MultiTool2D"/> built-in selection tool.
    /// </summary>
    public class ElevationTool2D : MultiTool2D
    {
        private readonly IElevationViewModel ElevationViewModel;
        private readonly ShelfEditorTool2D ShelfEditorTool;
        private readonly SlatWallEditorTool2D SlatWallEditorTool;

        public ElevationTool2D(IElevationViewModel elevationViewModel)
        {
            ElevationViewModel = elevationViewModel;
            ShelfEditorTool = new ShelfEditorTool2D(elevationViewModel);
            SlatWallEditorTool = new SlatWallEditorTool2D(elevationViewModel);
        }

        /// <summary>
        /// Routes the deletion to whichever sub tool currently holds a selection
        /// (slat wall / shelf), otherwise deletes the selected annotation
        /// (comment / dimension).
        /// </summary>
        public void Delete()
        {
            // Slat wall takes priority over shelf, and both take priority over annotations.
            if (SlatWallEditorTool.HasSelection)
            {
                SlatWallEditorTool.Delete();
                return;
            }

            if (ShelfEditorTool.ShelfSelected)
            {
                ShelfEditorTool.Delete();
                return;
            }

            var obj2D = Viewer.MainObject.GetSelectedObject();
            // A selected object that is neither a comment nor a dimension is not deleted, only
            // redrawn.
            var annotations = ElevationViewModel.GetSystemRef().Annotations;

            if (obj2D is Comment2D comment2D)
            {
                RemoveComment(annotations, comment2D);
            }

            if (obj2D is Dimension2D dimension2D)
            {
                RemoveDimension(annotations, dimension2D);
            }

            MoDrawMain.Instance.Redraw();
        }

        private static void RemoveDimension(Annotations annotations, Dimension2D dimension)
        {
            var annotation = AnnotationsCommand.GetAnnotationDimension(annotations, dimension);
            if (annotation == null)
            {
                return;
            }

            RemoveElevationAnnotationUndoAction<AnnotationDimension>.Do(annotations.ElevationDimensions, annotation);
        }

        private static void RemoveComment(Annotations annotations, Comment2D comment)
        {
            var annotation = AnnotationsCommand.GetAnnotationComment(annotations, comment);
            if (annotation == null)
            {
                return;
            }

            RemoveElevationAnnotationUndoAction<AnnotationComment>.Do(annotations.ElevationComments, annotation);
        }

        public override void MouseDown(float x, float y, MouseButtons buttons)
        {
            // Only the left button drives the editing tools; everything else
            // falls back to the default MultiTool2D behaviour.
            if (buttons != MouseButtons.Left)
            {
                base.MouseDown(x, y, buttons);
                return;
            }

            // 1) Slat wall first.
            SlatWallEditorTool.MouseDown(x, y, buttons);
            // This check is before the Selected test so the shelf is unselected even when the slat
            // wall tool does not become current.
            if (SlatWallEditorTool.HasSelection)
            {
                // Deselect the shelf as soon as the slat wall tool claims this click.
                ElevationViewModel.GetCurrentGroupShelf()?.UnSelectShelf();
            }

            if (SlatWallEditorTool.Selected)
            {
                CurrentTool = SlatWallEditorTool;
                return;
            }

            // A slat wall selection without an active slat wall edit uses Normal, and the shelf
            // tool is skipped.
            if (SlatWallEditorTool.HasSelection)
            {
                CurrentTool = Normal;
                return;
            }

            // 2) Otherwise let the shelf tool try.
            ShelfEditorTool.MouseDown(x, y, buttons);
            if (ShelfEditorTool.Selected)
            {
                CurrentTool = ShelfEditorTool;
                return;
            }

            // 3) Default fallback (Normal selection): used when nothing else claims
            //    the click.
            CurrentTool = Normal;
            // Only this fallback forwards the click to the newly chosen tool; the sub tools
            // already received it above.
            CurrentTool.MouseDown(x, y, buttons);
        }

        /// <summary>
        /// ESC cancels an armed slat wall accessory (if any) before delegating
        /// to the default keyboard handling.
        /// </summary>
        public override void KeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape && ElevationViewModel.ArmedSlatWallAccessory != null)
            {
                ElevationViewModel.ArmedSlatWallAccessory = null;
                if (Viewer?.Canvas != null)
                {
                    Viewer.Canvas.Cursor = Cursors.Arrow;
                }

                // Marked handled so the default Escape behaviour does not also run.
                e.Handled = true;
                return;
            }

            base.KeyDown(e);
        }

        public override void MouseMove(float x, float y, MouseButtons buttons)
        {
            // Slat wall hover runs only while no button is held.
            if (buttons == MouseButtons.None)
            {
                SlatWallEditorTool.Hover(x, y);
            }

            base.MouseMove(x, y, buttons);
        }

        public override void SetViewer(Foundation.Canvas.Viewer viewer)
        {
            base.SetViewer(viewer);
            // The sub tools are not current tools, so they need the viewer passed explicitly.
            ShelfEditorTool.SetViewer(viewer);
            SlatWallEditorTool.SetViewer(viewer);
        }
    }
}
