/*
 * A free-standing column, drawn as a circle or rectangle in plan and as a cylinder or box in 3D.
 * Width and Height give its footprint, ColumnHeight its vertical size and Z its base elevation.
 * Before each paint, while the user moves it, it is glued to the walls of the current room. Its 3D
 * colour is resolved through Room.GetColor.
 */
using System.Drawing;

using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.Products.Shared;
using Utils.UI;


namespace Tortatia.MoDraw.Main
{
    public class Column : Object2D
    {
        public enum ColumnShape
        {
            Circle,
            Rectangle
        }

        /// <summary>
        /// Used only by Render; Height is the plan footprint, not this vertical size.
        /// </summary>
        public float ColumnHeight;
        public ColumnShape Shape;
        public Color Color;
        /// <summary>
        /// Base elevation passed to SetOrigin in Render; the 2D paint ignores it.
        /// </summary>
        public float Z;

        public Column()
        {
            Width = 50;
            Height = 50;
            ColumnHeight = 96;
            Shape = ColumnShape.Circle;
            // Color.Empty is the default, and GetColor passes it through Room.GetColor rather than
            // using it directly.
            Color = Color.Empty;
        }

        public override bool Attach(LinkedPoint point, float x, float y)
        {
            return LinkedPoint.IsAttached(this, x, y, point);
        }

        public override void BeforePaint(IGraphics2D drawer)
        {
            CorrectPositions();
        }

        public void CorrectPositions()
        {
            // Gluing runs only while the column is being dragged; a column at rest keeps its
            // position.
            if (!IsMoving) return;
            
            ObjectGlue o = new ObjectGlue(this);
            // Every wall of the current room is tried in turn, with 3 passed to each GlueTo call.
            foreach (Wall WallItem in MoDrawMain.Instance.Project.CurrentRoom.Walls)
                o.GlueTo(WallItem, 3);
        }


        public override void Paint(IGraphics2D drawer)
        {
            // Save and Restore keep the white hatch background from carrying over to objects
            // painted later.
            drawer.Save();
            drawer.SetHatchBackGround(Color.White);
            switch (Shape)
            {
                case ColumnShape.Circle:
                    drawer.FillEllipse(0, 0, Width, Height);
                    drawer.DrawEllipse(0, 0, Width, Height);
                    break;
                case ColumnShape.Rectangle:
                    drawer.FillRectangle(0, 0, Width, Height);
                    drawer.DrawRectangle(0, 0, Width, Height);
                    break;
            }
            drawer.Restore();
        }

        public Color GetColor()
        {
            return Room.GetColor(Color);
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            // Only the angle about the vertical axis is applied; the other two rotations are zero.
            drawer.SetOrigin(X, Y, Z, 0, 0, Angle); 
            drawer.SetMaterial(Material3D.GetFromColor(GetColor(), false, false));
            switch (Shape)
            {
                case ColumnShape.Circle:
                    drawer.DrawCylinder(0, 0, 0, Width, Height, ColumnHeight);
                    break;
                case ColumnShape.Rectangle:
                    drawer.DrawCube(0, 0, (double)0, Width, Height, ColumnHeight);
                    break;
            }
            drawer.Restore();
        }

        public override System.Windows.Forms.DialogResult ShowProperties()
        {
            PropertyForm p = new PropertyForm();
            p.Init(new ColumnPropertyControl(), this);
            return p.ShowDialog();
        }
    }
}
