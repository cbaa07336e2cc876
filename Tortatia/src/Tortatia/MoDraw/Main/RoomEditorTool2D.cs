/*
 * Lets the user draw a room's walls one point at a time while in adding mode, and hands all other
 * input to the base MultiTool2D. Mode and CurrentWall are static, so every instance of the tool
 * shares them. BeginAddingMode must run first; it clears CurrentWall. Each left click fixes the
 * end of the wall being drawn at the snapped point and starts a new wall there. Mouse moves
 * stretch that wall's end to follow the cursor, a right click closes the room and leaves adding
 * mode, and Backspace or Escape drop the wall in progress.
 */
using Foundation.Canvas;
using Tortatia.MoDraw.Menus;
using System;
using System.Drawing;
using System.Windows.Forms;
using Utils.Core;
using Utils.Geometry;

namespace Tortatia.MoDraw.Main
{
    public class RoomEditorTool2D : MultiTool2D
    {
        public enum ModeEnum
        {
            Editing,
            Adding,
        };

        /// <summary>
        /// Static, so switching mode on one tool instance switches it for every instance.
        /// </summary>
        public static ModeEnum Mode = ModeEnum.Editing;

        /// <summary>
        /// The wall whose end follows the cursor while adding. It is null until the first left
        /// click after BeginAddingMode or EndAddingMode.
        /// </summary>
        public static Wall CurrentWall;

        /// <summary>
        /// Finishes the current wall at the clicked point and starts the next wall from that same
        /// point, so consecutive walls share an endpoint. On the first click CurrentWall is null,
        /// so only the new wall is created.
        /// </summary>
        public void AddWallPoint(float X, float Y)
        {
            PointF pi = this.GetSnapPoint(X, Y);
            // RightAngle runs while CurrentWall still refers to the wall being finished, so the
            // click is aligned with that wall's start and not with the new wall.
            pi = this.RightAngle(pi);

            if (CurrentWall != null)
            {
                CurrentWall.Operations.SetPoint(pi.X, pi.Y);
            }

            // Create New Wall
            CurrentWall = new Wall(pi.X, pi.Y, 0, 0);

            MoDrawMain.Instance.Project.CurrentRoom.Walls.Add(CurrentWall);
            CanvasEnvironment.Redraw();
        }

        public static void BeginAddingMode()
        {
            CanvasEnvironment.Canvas.Cursor = Cursors.Cross;
            CanvasEnvironment.Canvas.DisableContextMenuStrip();

            Mode = ModeEnum.Adding;
            CurrentWall = null;
        }

        public static void EndAddingMode()
        {
            CanvasEnvironment.Canvas.Cursor = Cursors.Default;
            CanvasEnvironment.Canvas.EnableContextMenuStrip();

            Mode = ModeEnum.Editing;
            CurrentWall = null;

            ObjectNewWallCommand.Instance.UpdateUI();
        }

        public override void KeyDown(KeyEventArgs e)
        {
            switch (Mode)
            {
                case ModeEnum.Editing:
                    base.KeyDown(e);
                    break;

                case ModeEnum.Adding:
                    switch (e.KeyCode)
                    {
                        // Removes the wall following the cursor and makes the last remaining wall
                        // current again. The next mouse move then re-stretches its end, which
                        // undoes the previous click.
                        case Keys.Back:
                            MoDrawMain.Instance.Project.CurrentRoom.Walls.Remove(CurrentWall);
                            CurrentWall = MoDrawMain.Instance.Project.CurrentRoom.Walls.Last;
                            CanvasEnvironment.Redraw();
                            break;

                        case Keys.Escape:
                            // The in-progress wall is removed before leaving the mode, so no stray
                            // segment is left attached to the cursor.
                            MoDrawMain.Instance.Project.CurrentRoom.Walls.Remove(CurrentWall);
                            EndAddingMode();
                            CanvasEnvironment.Redraw();
                            break;
                    }
                    break;
            }
        }

        public override void MouseDown(float X, float Y, MouseButtons Buttons)
        {
            switch (Mode)
            {
                case ModeEnum.Adding:
                    switch (Buttons)
                    {
                        case MouseButtons.Left:
                            AddWallPoint(X, Y);
                            break;

                        // Closes the current room and returns to editing mode without adding a
                        // point at the click.
                        case MouseButtons.Right:
                            MoDrawMain.Instance.Project.CurrentRoom.CloseRoom();
                            EndAddingMode();
                            break;

                        default:
                            base.MouseDown(X, Y, Buttons);
                            break;
                    }
                    break;

                default:
                    base.MouseDown(X, Y, Buttons);
                    break;
            }
        }

        public override void MouseMove(float X, float Y, MouseButtons Buttons)
        {
            switch (Mode)
            {
                case ModeEnum.Adding:
                    // In adding mode, middle-button moves still reach the base tool. Any other
                    // movement only moves the in-progress wall's end to the snapped, aligned
                    // cursor position.
                    if (Buttons == MouseButtons.Middle)
                    {
                        base.MouseMove(X, Y, Buttons);
                    }
                    else
                    {
                        PointF ps = this.GetSnapPoint(X, Y);
                        ps = this.RightAngle(ps);

                        if (CurrentWall != null)
                        {
                            // Set New End
                            CurrentWall.Operations.SetPoint(ps.X, ps.Y);
                            CanvasEnvironment.Redraw();
                        }
                    }
                    break;

                default:
                    base.MouseMove(X, Y, Buttons);
                    break;
            }
        }

        public override void MouseUp(float X, float Y, MouseButtons Buttons)
        {
            switch (Mode)
            {
                case ModeEnum.Adding:
                    // Only middle-button releases are forwarded in adding mode. Left and right
                    // clicks were already fully handled in MouseDown.
                    if (Buttons == MouseButtons.Middle)
                    {
                        base.MouseUp(X, Y, Buttons);
                    }
                    break;

                default:
                    base.MouseUp(X, Y, Buttons);
                    break;
            }
        }

        /// <summary>
        /// Snaps the point to the canvas, rounds both coordinates to Tool2D.Precision, and then
        /// lets each wall except CurrentWall adjust it through FixPoint. Walls are applied in list
        /// order, so each one sees the point as the previous wall left it. Skipping CurrentWall
        /// keeps the moving wall from snapping to itself.
        /// </summary>
        private PointF GetSnapPoint(float X, float Y)
        {
            PointF ps = CanvasEnvironment.Snap(new PointF(X, Y));

            ps.X = MathService.FixValue(ps.X, Tool2D.Precision);
            ps.Y = MathService.FixValue(ps.Y, Tool2D.Precision);

            foreach (Wall w in MoDrawMain.Instance.Project.CurrentRoom.Walls)
            {
                if (w != CurrentWall)
                {
                    ps = w.FixPoint(ps);
                }
            }
            return ps;
        }

        /// <summary>
        /// Unless Ctrl is held, keeps whichever axis is farther from CurrentWall's X, Y and
        /// flattens the other one. For example, with a start of (0,0), the point (50,10) gives
        /// (50,0) and (10,50) gives (0,50). A tie such as (10,10) goes to the vertical branch and
        /// gives (0,10). With no current wall the point is returned unchanged.
        /// </summary>
        private PointF RightAngle(PointF Point)
        {
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                return Point;
            }
            if (CurrentWall != null)
            {
                if (Math.Abs(Point.X - CurrentWall.X) > Math.Abs(Point.Y - CurrentWall.Y))
                {
                    return new PointF(Point.X, CurrentWall.Y);
                }
                else
                {
                    return new PointF(CurrentWall.X, Point.Y);
                }
            }
            return Point;
        }
    }
}
