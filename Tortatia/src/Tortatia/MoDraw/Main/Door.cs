/*
 * A door placed on a wall. Before each paint it snaps to the nearest wall of the current room and
 * takes that wall's angle, turned 180 degrees for an outdoor door. Position is its distance along
 * the wall, converted to and from X and Y through that wall. In room view, Paint draws the leaf
 * and swing arc and rebuilds two dimension sub-objects, one for the width and one for the distance
 * along the wall. Changing the distance dimension opens a dialog for a new value. In 3D a block of
 * wall is rendered from height 76 up.
 */
using System;
using System.Drawing;

using Foundation.Canvas;
using Foundation.Drawing3D;
using Foundation.Windows;

using Tortatia.Products.Shared;

using Utils.Core;
using Utils.UI;

namespace Tortatia.MoDraw.Main
{
    public class Door : ObjectOnWall
    {
        public enum DoorDirection
        {
            Clockwise,
            AntiClockwise
        }

        public enum DoorOrientation
        {
            Indoor,
            Outdoor
        }

        public DoorDirection Direction;
        public DoorOrientation Orientation;

        /// <summary>
        /// Measured from GetOriginPoint, so an outdoor door measures from its far end; without a
        /// wall the getter gives 0 and the setter does nothing.
        /// </summary>
        public override float Position
        {
            get
            {
                if (OnWall == null)
                    return 0;
                PointF p = GetOriginPoint();
                return OnWall.GetPosition(ref p);
            }
            set
            {
                if (OnWall == null)
                    return;
                PointF p = OnWall.GetAbsolutePoint(value, 0);
                X = p.X;
                Y = p.Y;
            }
        }

        public override float Width
        {
            get { return base.Width; }
            set { base.Width = value;
                // Height follows Width so the plan footprint stays square, matching the
                // Width-by-Width swing arc.
                Height = value;} 
        }

        public Dimension2D Dimension = new Dimension2D();
        /// <summary>
        /// Its Changed handler lets the user retype Position.
        /// </summary>
        public Dimension2D DimensionToWall = new Dimension2D();

        public Door()
        {
            // Setting Width to 36 also sets Height to 36 through the override.
            X = 10;
            Width = 36;
            ConfigureEvents();
        }


        public override void BeforePaint(IGraphics2D drawer)
        {
            CorrectPositions();
        }

        public override bool Delete()
        {
            // Returns true only when the door itself is selected; otherwise it hides its
            // sub-objects and returns false.
            if (GetSelectedObject() == this)
                return true;
            base.SetSubObjectInvisible();
            return false;
        }

        public override void Paint(IGraphics2D drawer)
        {
            // Called on every paint; ConfigureEvents clears the handlers first, so DimensionToWall
            // never gathers duplicate subscriptions.
            ConfigureEvents();
            switch (Direction)
            {
                case DoorDirection.Clockwise:
                    drawer.DrawRectangle(Width - 1, 0, 1, Width);
                    drawer.DrawArc(Width, 0, Width, Width, 90, 180);
                    break;
                case DoorDirection.AntiClockwise:
                    drawer.DrawRectangle(0, 0, 1, Width);
                    drawer.DrawArc(0, 0, Width, Width, 0, 90);
                    break;
            }
            // même si la dimension ne s'affichent pas, on veut pouvoir les changer again and again !
            if (RoomView.Current == RoomView.View.Room)
            {
                Dimension.eDimension = Dimension2D.EnumDimension.Horizontal;
                Dimension.PtA.Create(0, 0);
                Dimension.PtB.Create(Width, 0);
                Dimension.PtText.Create(Width / 2, -10);
                Dimension.IsActive = true;
                Dimension.Draw(drawer);

                if (OnWall != null) // Connection with a wall
                {
                    switch (Orientation)
                    {
                        case DoorOrientation.Indoor:
                            DimensionToWall.eDimension = Dimension2D.EnumDimension.Horizontal;
                            DimensionToWall.ExitInverted = false;
                            // Indoor: runs back from the door origin toward the wall position;
                            // Position 30 spans x = -30 to 0, with text at -15.
                            DimensionToWall.PtA.Create(-Position, 0);
                            DimensionToWall.PtB.Create(0, 0);
                            DimensionToWall.PtText.Create(-Position / 2, -10);
                            DimensionToWall.IsActive = true;
                            DimensionToWall.Draw(drawer);
                            break;
                        case DoorOrientation.Outdoor:
                            DimensionToWall.eDimension = Dimension2D.EnumDimension.Horizontal;
                            DimensionToWall.ExitInverted = true;
                            // Outdoor doors face the other way, so the span runs past the far end:
                            // Width 36 and Position 30 span 36 to 66, with text at 51 on the other
                            // side.
                            DimensionToWall.PtA.Create(Width, 0);
                            DimensionToWall.PtB.Create(Width + Position, 0);
                            DimensionToWall.PtText.Create(Width + Position / 2, 10);
                            DimensionToWall.IsActive = true;
                            DimensionToWall.Draw(drawer);
                            break;
                    }
                }
                else
                    DimensionToWall.IsActive = false;
            }
            else
            {
                Dimension.IsActive = false;
                DimensionToWall.IsActive = false;
            }
        }

        public override void Render(Foundation.Drawing3D.IDrawer3D drawer)
        {
            Room currentRoom = MoDrawMain.Instance.Project.CurrentRoom;
            // Uses the wall's height and colour when attached, otherwise the room's wall defaults.
            float f = OnWall != null ? OnWall.WallHeight : currentRoom.WallHeight;
            Color c = (OnWall != null ? OnWall.GetColor() : currentRoom.WallsColor);

            drawer.Save();
            drawer.SetOrigin(X, Y, 0.0, 0.0, 0.0, Angle);
            drawer.SetMaterial(Material3D.GetFromColor(c, false, false));

            // Block GetDepth() thick behind the door line, from height 76 up to the wall height.
            drawer.DrawCube(0, -GetDepth(), 76, Width, GetDepth(), f - 76);

            drawer.Restore();
        }

        public void ShowAllDimensions()
        {
            Dimension.IsVisible = true;
            DimensionToWall.IsVisible = true;
        }

        public override System.Windows.Forms.DialogResult ShowProperties()
        {
            DoorView view = new DoorView(this);
            // The view is saved only when the window is confirmed; otherwise Cancel is returned
            // and the door is left unchanged.
            if (!ConfirmationView.ShowWindow("Door Properties", view, 350, 350))
                return System.Windows.Forms.DialogResult.Cancel;
            view.Save();
            return System.Windows.Forms.DialogResult.OK;
        }

        protected override void OnInitSubObjects()
        {
            base.AddObject(Dimension);
            base.AddObject(DimensionToWall);
        }

        void CorrectPositions()
        {
            Room currentRoom = MoDrawMain.Instance.Project.CurrentRoom;
            PointF p = GetOriginPoint();
            // Only a wall within Width of the origin point counts; with none, the door keeps its
            // current wall and position.
            Wall Nearest = currentRoom.GetNearestWall(p, Width);
            if (Nearest == null)
                return;
            OnWall = Nearest;
            // Updates p in place through ref against that wall.
            Nearest.GetDistance(ref p, Width, true, 0f);
            switch (Orientation)
            {
                case DoorOrientation.Indoor:
                    X = p.X;
                    Y = p.Y;
                    Angle = Nearest.Angle;
                    break;
                case DoorOrientation.Outdoor:
                    // Angle is set before SetOriginPoint because that conversion rotates by Angle.
                    Angle = Nearest.Angle + 180;
                    p = SetOriginPoint(p.X, p.Y);
                    X = p.X;
                    Y = p.Y;
                    break;
            }
        }

        void ConfigureEvents()
        {
            // Clearing Dimension's handler leaves the width dimension with no edit action.
            Dimension.Changed = null;
            DimensionToWall.Changed = null;
            DimensionToWall.Changed += DimensionToWall_Changed;
        }

        void DimensionToWall_Changed(object sender, EventArgs e) 
        {
            DimensionForm f = new DimensionForm();
            f.Dimension=Position;
            if (f.ShowDialog()!=System.Windows.Forms.DialogResult.OK)
                return;
            switch (Orientation)
            {
                case DoorOrientation.Indoor:
                    Position = f.Dimension;
                    break;
                case DoorOrientation.Outdoor:
                    // Outdoor adds Width to the typed value: 30 with Width 36 assigns Position 66.
                    Position = f.Dimension + Width;
                    break;
            }
            CanvasEnvironment.Redraw();
        }

        /// <summary>
        /// Gives X and Y for an indoor door. For an outdoor door it gives the point Width along the
        /// door's x axis, rotated by Angle about X and Y.
        /// </summary>
        PointF GetOriginPoint()
        {
            Matrix3x3 m = new Matrix3x3();
            switch (Orientation)
            {
                case DoorOrientation.Indoor:
                    return new PointF(X, Y);
                case DoorOrientation.Outdoor:
                    m.RotateAt(Angle, new PointF(X, Y));
                    return m.Transform(new PointF(X + Width, Y));
                default:
                    return PointF.Empty;
            }
        }

        /// <summary>
        /// Reverse of GetOriginPoint, used by CorrectPositions: outdoors it steps Width back along
        /// the rotated axis to recover X and Y.
        /// </summary>
        PointF SetOriginPoint(float x, float y)
        {
            Matrix3x3 m = new Matrix3x3();
            switch (Orientation)
            {
                case DoorOrientation.Indoor:
                    return new PointF(x, y);
                case DoorOrientation.Outdoor:
                    m.RotateAt(Angle, new PointF(x, y));
                    return m.Transform(new PointF(x - Width, y));
                default:
                    return PointF.Empty;
            }
        }

    }
}
