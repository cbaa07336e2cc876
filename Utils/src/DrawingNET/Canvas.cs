/*
 * Hosts a GDISurface that fills the control, passes the surface's mouse events to the tool
 * collection, and converts between screen pixels and drawing units. User content goes into
 * Drawing, while MainDrawing is rebuilt on each paint to wrap it. MainDrawing's context matrix
 * serves as the view transform that panning, zooming and ZoomAll change. A PanZoomTool is
 * registered at construction, so right-drag, middle-drag and the wheel work with no setup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Foundation;
using OpenTK;

namespace DrawingNET
{
    public partial class Canvas : UserControl
    {
        readonly GDISurface Surface = new GDISurface();
        /// <summary>
        /// Last mouse position in surface pixels with Y counted up from the bottom edge; it is not
        /// converted to drawing units.
        /// </summary>
        public Vector3 Current = new Vector3(0, 0, 0);
        public Drawing Drawing = new Drawing();
        /// <summary>
        /// Only its context matrix (GetMatrix) and the wrapped Drawing matter; GetMainDrawing
        /// clears and refills its nodes on every paint.
        /// </summary>
        public Drawing MainDrawing = new Drawing();
        public ToolCollection Tools = new ToolCollection();

        public Canvas()
        {
            // Surface.Initialize hooks the picture box's mouse events to this control's Fire
            // handlers, which then dispatch to Tools.
            InitializeSurface();

            InitializeComponent();
            GlobalizationUI.Translate(this);

            // Handle tools
            Tools.SetCanvas(this);
            Tools.Add(new PanZoomTool());
        }

        public Vector3 AbsoluteToScreen(Vector3 vector)
        {
            Matrix4 matrix = MainDrawing.GetMatrix();
            return new Vector3(Vector4.Transform(new Vector4(vector, 1), matrix));
        }

        public void FireMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A left click only repaints; it still reaches the tools below.
                Redraw();
            }

            Tools.MouseDown(GetPosition(e), e.Button);
        }

        public void FireMouseEnter(object sender, EventArgs e)
        {
            Surface.MakeActive();
        }

        public void FireMouseMove(object sender, MouseEventArgs e)
        {
            Current = GetPosition(e);

            Vector3 vector = GetPosition(e);
            vector = ScreenToAbsolute(vector);

            coordStatusLabel.Text = vector.ToString();

            Tools.MouseMove(GetPosition(e), e.Button);
        }

        public void FireMouseUp(object sender, MouseEventArgs e)
        {
            Tools.MouseUp(GetPosition(e), e.Button);
        }

        public void FireMouseWheel(object sender, MouseEventArgs e)
        {
            Tools.MouseWheel(GetPosition(e), e.Delta, e.Button);
        }

        /// <summary>
        /// AddDrawing copies MainDrawing's current context matrix into Drawing.Matrix, so each
        /// paint picks up the latest pan and zoom.
        /// </summary>
        public Drawing GetMainDrawing()
        {
            MainDrawing.ClearNodes();
            MainDrawing.AddDrawing(Drawing);
            return MainDrawing;
        }

        public void Redraw()
        {
            Surface.Redraw();
        }

        public Vector3 ScreenToAbsolute(Vector3 vector)
        {
            Matrix4 matrix = MainDrawing.GetMatrix();
            // The view matrix maps drawing units to pixels, so its inverse maps pixels back; e.g.
            // after Scale(2), pixel (20, 10) becomes (10, 5).
            matrix.Invert();
            return new Vector3(Vector4.Transform(new Vector4(vector, 1), matrix));
        }

        public void SetBackColor(Color color)
        {
            Surface.BackColor = color;
        }

        public void ZoomAll()
        {
            // ZoomFit resets Drawing.Matrix to identity and measures Drawing in its own units
            // before it sets MainDrawing's context matrix.
            MainDrawing.ZoomFit(Drawing, Surface.ClientSize.Width, Surface.ClientSize.Height);
            Redraw();
        }

        Vector3 GetPosition(MouseEventArgs e)
        {
            // Flips Y to match the flipped paint transform; with a client height of 400, e.Y = 10
            // gives y = 390.
            return new Vector3(e.X, Surface.ClientSize.Height - e.Y, 0);
        }

        void InitializeSurface()
        {
            // Create surface
            Surface.Initialize(this);
            Surface.Dock = DockStyle.Fill;
            Controls.Add(Surface);
        }

        void ZoomAllToolStripButtonClick(object sender, EventArgs e)
        {
            ZoomAll();
        }
    }
}
