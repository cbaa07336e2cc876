/*
 * Places a window on the nearest wall of the current room and draws it in plan, with dimensions in
 * the Plywood view, and in 3D as a wall piece around an opening. Before each paint
 * CorrectPositions picks the nearest wall, sets OnWall, moves the origin onto that wall and copies
 * its angle, and Position reads and writes the distance along OnWall from that origin. Paint
 * drives the two Dimension2D sub objects that OnInitSubObjects registers with the base object.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using System.Drawing;
using System.Windows.Forms;
using Utils.Core;

namespace Tortatia.MoDraw.Main
{
    public class Window : ObjectOnWall
    {
        public override float Position
        {
            get
            {
                // With no wall there is no reference for the distance, so the getter reports 0 and
                // the setter does nothing.
                if (this.OnWall == null)
                {
                    return 0;
                }

                PointF StartPoint = this.GetOriginPoint();

                return this.OnWall.GetPosition(ref StartPoint);
            }

            set
            {
                if (this.OnWall == null)
                {
                    return;
                }

                base.X = this.OnWall.GetAbsolutePoint(value, -this.OnWall.Depth).X;
                // X and Y are both taken at the wall's depth, so the origin sits on the
                // wall's far face.
                base.Y = this.OnWall.GetAbsolutePoint(value, -this.OnWall.Depth).Y;
            }
        }

        public Dimension2D Dimension = new Dimension2D();
        public Dimension2D DimensionToWall = new Dimension2D();

        /// <summary>
        /// Starting X is 100, width 36 and height 4; the first paint moves the window onto the
        /// nearest wall.
        /// </summary>
        public Window()
        {
            base.X = 100;
            this.Width = 36;
            this.Height = 4;
        }

        public override void BeforePaint(IGraphics2D drawer)
        {
            this.CorrectPositions();
        }

        /// <summary>
        /// Returns true only when the window is itself the selected object; otherwise its sub
        /// objects are hidden and false is returned.
        /// </summary>
        public override bool Delete()
        {
            if(this.GetSelectedObject() == this)
            {
                return true;
            }

            this.SetSubObjectInvisible();
            return false;
        }

        public override void Paint(IGraphics2D drawer)
        {
            drawer.DrawRectangle(0, 0, this.Width, this.GetDepth());
            drawer.DrawLine(0, this.GetDepth() / 2, this.Width, this.GetDepth() / 2);

            // Dimensions are shown only in the Plywood view; in any other view both are switched
            // off.
            if (Tortatia.Products.Shared.RoomView.Current == Tortatia.Products.Shared.RoomView.View.Plywood)
            {
                this.Dimension.eDimension = Dimension2D.EnumDimension.Horizontal;
                this.Dimension.PtA.Create(0, 0);
                this.Dimension.PtB.Create(this.Width, 0);
                this.Dimension.PtText.Create(this.Width / 2, -10);
                this.Dimension.IsActive = true;
                this.Dimension.Draw(drawer);

                if (this.OnWall != null)
                {
                    this.DimensionToWall.eDimension = Dimension2D.EnumDimension.Horizontal;
                    this.DimensionToWall.ExitInverted = false;
                    // Runs from the wall start, at -Position in local coordinates, to the window
                    // origin, with the text half way along.
                    this.DimensionToWall.PtA.Create(-this.Position, 0);
                    this.DimensionToWall.PtB.Create(0, 0);
                    this.DimensionToWall.PtText.Create(-this.Position / 2, -10);
                    this.DimensionToWall.IsActive = true;
                    this.DimensionToWall.Draw(drawer);
                }
                else
                {
                    this.DimensionToWall.IsActive = false;
                }
            }
            else
            {
                this.Dimension.IsActive = false;
                this.DimensionToWall.IsActive = false;
            }
        }

        public override void Render(IDrawer3D drawer)
        {
            Room Room = MoDrawMain.Instance.Project.CurrentRoom;
            // A window on a wall uses that wall's height; one with no wall uses the room's.
            float WallHeight = (this.OnWall == null) ? Room.WallHeight : this.OnWall.WallHeight;

            drawer.Save();
            drawer.SetOrigin(this.X, this.Y, 0, 0, 0, this.Angle);
            drawer.SetMaterial(Room.WallsMaterial);

            // The two blocks leave the opening between them: one from 0 to 36 high and one from 76
            // to the wall top. With a wall height of 96 the top block is 20 tall and the gap runs
            // from 36 to 76.
            drawer.DrawCube(0, 0, 0, this.Width, this.GetDepth(), 36);
            drawer.DrawCube(0, 0, 76, this.Width, this.GetDepth(), (WallHeight - 76f));

            drawer.Restore();
        }

        public override DialogResult ShowProperties()
        {
            PropertyForm Form = new PropertyForm();
            Form.Init(new WindowPropertyControl(), this);

            return Form.ShowDialog();
        }

        protected override void OnInitSubObjects()
        {
            base.AddObject(this.Dimension);
            base.AddObject(this.DimensionToWall);
        }

        private void CorrectPositions()
        {
            PointF StartPoint = this.GetOriginPoint();

            Wall NearestWall = MoDrawMain.Instance.Project.CurrentRoom.GetNearestWall(StartPoint, this.Width);
            // If no wall is found the window keeps its last OnWall and position.
            if (NearestWall == null)
            {
                return;
            }

            this.OnWall = NearestWall;
            // GetDistance moves StartPoint by reference onto the wall at -Depth, the same depth
            // the Position setter uses.
            NearestWall.GetDistance(ref StartPoint, this.Width, true, -this.OnWall.Depth);

            base.X = StartPoint.X;
            base.Y = StartPoint.Y;

            this.Angle = NearestWall.Angle;
        }

        private PointF GetOriginPoint()
        {
            return new PointF(base.X, base.Y);
        }
    }
}
