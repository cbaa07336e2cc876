/*
 * Three-click tool for drawing a dimension of the kind given to the constructor. The first click
 * attaches PtA to room geometry and adds the dimension to the room's Dimensions as a live preview.
 * The second click attaches PtB. The third places the text, replaces the preview with a call to
 * MoDrawMain.AddObject and returns to the default tool. Between clicks, MouseMove tries the same
 * attachment to choose a cursor and redraws the preview. Escape drops the preview and returns to
 * the default tool.
 */
using System.IO;
using System.Windows.Forms;

using Foundation.Canvas;

using Tortatia.MoDraw.Menus;
using Tortatia.Products.Shared;

namespace Tortatia.MoDraw.Main
{
    public class DimensionTool2D : Tool2D
    {
        /// <summary>
        /// Loaded once from resource bytes and shared by every instance of the tool.
        /// </summary>
        static Cursor DefaultCursor, HookCursor;
        /// <summary>
        /// Number of clicks so far; it selects the case in both MouseDown and MouseMove.
        /// </summary>
        public int Phase;
        public Dimension2D Dimension = new Dimension2D();

        public DimensionTool2D(Dimension2D.EnumDimension eDimension)
            : base()
        {
            Cursor = Cursors.Cross;
            Dimension.eDimension = eDimension;
            Dimension.ViewID = (int)RoomView.Current;
        }

        public override void KeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                MoDrawMain.Instance.Project.CurrentRoom.Dimensions.Remove(Dimension);
                DefaultToolCommand.Instance.Run();
                Viewer.Canvas.Redraw();
            }
        }

        public override void MouseDown(float X, float Y, MouseButtons Buttons)
        {
            switch (Phase)
            {
                case 0:
                    MoDrawMain.Instance.Project.CurrentRoom.Attach(Dimension.PtA, X, Y);
                    MoDrawMain.Instance.Project.CurrentRoom.Dimensions.Add(Dimension);
                    break;
                case 1:
                    MoDrawMain.Instance.Project.CurrentRoom.Attach(Dimension.PtB, X, Y);
                    break;

                case 2:
                    Dimension.PtText.Create(X, Y);
                    MoDrawMain.Instance.Project.CurrentRoom.Dimensions.Remove(Dimension);
                    MoDrawMain.Instance.AddObject(Dimension);
                    DefaultToolCommand.Instance.Run();
                    break;
            }
            Phase++;
        }

        public override void MouseMove(float X, float Y, MouseButtons Buttons)
        {
            Room currentRoom = MoDrawMain.Instance.Project.CurrentRoom;
            switch (Phase)
            {
                // Attach's result picks the hook cursor when the point snaps to something and the
                // default cursor otherwise.
                case 0: Viewer.Canvas.Cursor = currentRoom.Attach(Dimension.PtA, X, Y) ? GetHookCursor() : GetDefaultCursor(); break;
                case 1: Viewer.Canvas.Cursor = currentRoom.Attach(Dimension.PtB, X, Y) ? GetHookCursor() : GetDefaultCursor();
                    // Keeps the text beside the moving PtB until the third phase lets the user
                    // place it.
                    Dimension.SetDefaultTextPosition();
                    Viewer.Canvas.Redraw();
                    break;
                case 2:
                    // In the text phase only PtText follows the mouse, so the plain arrow replaces
                    // the snap cursors.
                    Viewer.Canvas.Cursor = System.Windows.Forms.Cursors.Arrow;
                    Dimension.PtText.Create(X, Y);
                    Viewer.Canvas.Redraw();
                    break;
            }
        }

        public override void MouseUp(float X, float Y, MouseButtons Buttons)
        {
        }

        /// <summary>
        /// Creates the cursor on first use and returns the cached one after that.
        /// </summary>
        static Cursor GetDefaultCursor()
        {
            if (DefaultCursor != null)
                return DefaultCursor;
            DefaultCursor = new Cursor(new MemoryStream(MoDrawResources.DimensionDefault));
            return DefaultCursor;
        }

        private static Cursor GetHookCursor()
        {
            if (HookCursor != null)
                return HookCursor;
            HookCursor = new Cursor(new MemoryStream(MoDrawResources.DimensionHook));
            return HookCursor;
        }


    }
}
