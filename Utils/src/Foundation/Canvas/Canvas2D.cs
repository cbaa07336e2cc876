/*
 * Hosts an interactive 2D view: a swappable Control2D surface with scroll bars, a coordinate label
 * and an FPS label. Matrix maps a world-space ViewArea onto that surface. Each repaint goes from
 * Control2D.Render to Draw, which first refits ViewArea to the control's aspect ratio and rebuilds
 * Matrix. The Viewer and any Render subscribers then draw in world coordinates. Mouse and key
 * events are turned back into world coordinates with the inverse of that Matrix and forwarded to
 * the Viewer. Zoom, pan and scrolling only edit ViewArea and request a redraw, and the matrix
 * follows on the next paint.
 */
using Utils.Core;
using System.Drawing;
using System.Windows.Forms;
using System;

namespace Foundation.Canvas
{
    public class Canvas2D : UserControl
    {
        public delegate void UpdateFormEventEventHandler();

        public Color ViewColor
        {
            get { return CanvasEnvironment.BackGroundColor; }
            set { Control2D.BackColor = CanvasEnvironment.BackGroundColor; }
        }

        private Control2D Control2D = new GdiControl2D();
        /// <summary>
        /// World-to-control transform, rebuilt by InitializeView on every Draw; the mouse handlers
        /// invert the latest one.
        /// </summary>
        protected Matrix3x3 Matrix = new Matrix3x3();

        protected PointF DblClick;
        private bool KeepCache;
        protected PointF MousePoint;
        private bool PrivateContextMenuEnabled = true;
        private ContextMenuStrip PrivateContextMenuStrip;
        /// <summary>
        /// Part of the world currently shown; InitializeView widens it along one axis to match the
        /// control's shape.
        /// </summary>
        public RectangleF ViewArea = new RectangleF(0, 0, 400, 200);
        public Viewer Viewer;
        public RectangleF WorkingArea = new RectangleF(-2000, -2000, 4000, 4000);

        private System.ComponentModel.IContainer components;
        internal VScrollBar VScrollBar;
        internal HScrollBar HScrollBar;
        internal Label lblCoord;
        internal Label lblFPS;
        internal Label Label2;

        public Canvas2D()
        {
            InitializeComponent();
            GlobalizationUI.Translate(this);
            Viewer = new Viewer(this);
        }

        public event UpdateFormEventEventHandler UpdateFormEvent;
        public event Action<IGraphics2D> Render;

        public void Acquire()
        {
            Control2D.EnterGraphics();
        }

        public void DisableContextMenuStrip()
        {
            PrivateContextMenuEnabled = false;
            SetContextMenuStrip();
        }

        public void EnableContextMenuStrip()
        {
            PrivateContextMenuEnabled = true;
            SetContextMenuStrip();
        }

        /// <summary>
        /// Reads the current mouse position, not the last event's, and maps it through the inverse
        /// matrix into world coordinates.
        /// </summary>
        public PointF GetCursorPosition()
        {
            return Matrix.Inversion().Transform(new PointF(this.PointToClient(MousePosition).X, this.PointToClient(MousePosition).Y));
        }

        public void Pan(float X, float Y)
        {
            ViewArea.Offset(X, Y);
        }

        public void Redraw()
        {
            Redraw(false);
        }

        public void Redraw(bool keepCache)
        {
            // The flag is read by the next Draw, which hands it to the graphics as KeepCache; the
            // repaint itself comes later through Invalidate.
            KeepCache = keepCache;
            Control2D.Invalidate();
        }

        public void Release()
        {
            if (Control2D != null)
            {
                Control2D.LeaveGraphics();
            }
        }

        public void SetContextMenuStrip(ContextMenuStrip ContextMenuStrip)
        {
            PrivateContextMenuStrip = ContextMenuStrip;
            SetContextMenuStrip();
        }

        public void SetViewer(Viewer Viewer)
        {
            this.Viewer = Viewer;
            // The viewer is pointed back at this canvas before it is drawn off screen and fitted.
            Viewer.Canvas = this;
            Viewer.DrawOffScreen();
            Viewer.ZoomFit();
        }

        public void UpdateForm()
        {
            if (UpdateFormEvent != null)
            {
                UpdateFormEvent();
            }
        }

        public void ZoomIn(float Factor = 1.2f)
        {
            // Shrinking the view by Factor and moving its corner by half the lost size keeps the
            // centre fixed. Example: width 400 at X 0 with factor 1.2 becomes 333.3 at X 33.3, and
            // the centre stays at 200.
            ViewArea.Width /= Factor;
            ViewArea.Height /= Factor;
            ViewArea.X -= (ViewArea.Width - (ViewArea.Width * Factor)) / 2f;
            ViewArea.Y -= (ViewArea.Height - (ViewArea.Height * Factor)) / 2f;
            Redraw(true);
        }

        public void ZoomOut(float Factor = 1.2f)
        {
            // The reverse of ZoomIn: the view grows by Factor and the corner moves back by half
            // the gain, again around the centre.
            ViewArea.Width *= Factor;
            ViewArea.Height *= Factor;
            ViewArea.X -= (ViewArea.Width - (ViewArea.Width / Factor)) / 2f;
            ViewArea.Y -= (ViewArea.Height - (ViewArea.Height / Factor)) / 2f;
            Redraw(true);
        }

        protected void InitializeScrollBar()
        {
            // WinForms scroll bars only reach Maximum − LargeChange + 1, so LargeChange is added
            // back into Maximum. Example: a working area of −2000..2000 and a view width of 400
            // give LargeChange 200 and Maximum 1799, so the top value is 1600 = 2000 − 400.
            HScrollBar.LargeChange = (int)(ViewArea.Width / 2f);
            HScrollBar.Minimum = (int)WorkingArea.X;
            HScrollBar.Maximum = (int)(((WorkingArea.X + WorkingArea.Width) - ViewArea.Width) + HScrollBar.LargeChange - 1f);
            HScrollBar.Value = MathService.MinMax((int)ViewArea.X, HScrollBar.Minimum, HScrollBar.Maximum);
            VScrollBar.LargeChange = (int)(ViewArea.Height / 2f);
            VScrollBar.Minimum = (int)WorkingArea.Y;
            VScrollBar.Maximum = (int)(((WorkingArea.Y + WorkingArea.Height) - ViewArea.Height) + VScrollBar.LargeChange - 1f);
            // The vertical bar is inverted so that its top means the highest world y;
            // VScrollBar_Scroll applies the same mapping in reverse.
            VScrollBar.Value = MathService.MinMax((int)(VScrollBar.Minimum + (VScrollBar.Maximum - ViewArea.Y)), VScrollBar.Minimum, VScrollBar.Maximum);
        }

        protected void InitializeView()
        {
            float Scale;
            SizeF ClientSize = new SizeF();
            ClientSize.Width = Control2D.ClientRectangle.Width;
            ClientSize.Height = Control2D.ClientRectangle.Height;
            float OldWidth, OldHeight;
            float ScaleX;
            float ScaleY;
            ScaleX = ClientSize.Width / ViewArea.Width;
            ScaleY = ClientSize.Height / ViewArea.Height;
            // The view is extended along the axis with the larger scale, so the whole ViewArea
            // fits without distortion. Example: client 800 × 400 and view 400 × 400 give ScaleX 2
            // and ScaleY 1. Scale is then 1, the width becomes 800, and X moves left by 200 to
            // stay centred.
            if (ScaleX < ScaleY)
            {
                Scale = ScaleX;
                OldHeight = ViewArea.Height;
                ViewArea.Height = ClientSize.Height / Scale;
                ViewArea.Y -= (ViewArea.Height - OldHeight) / 2f;
            }
            else
            {
                Scale = ScaleY;
                OldWidth = ViewArea.Width;
                ViewArea.Width = ClientSize.Width / Scale;
                ViewArea.X -= (ViewArea.Width - OldWidth) / 2f;
            }
            Matrix.Reset();
            // The negative y scale flips the vertical axis so world y grows upward on screen.
            Matrix.Scale(Scale, -Scale);
            Matrix.Translate(-ViewArea.X, -ViewArea.Y - ViewArea.Height);
            InitializeScrollBar();
        }

        protected override void OnLoad(EventArgs e)
        {
            // The surface is built before ViewColor is assigned because the ViewColor setter
            // writes to the surface.
            InitializeControl2D();
            ViewColor = CanvasEnvironment.BackGroundColor;
            base.OnLoad(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Canvas2D_MouseWheel(object sender, MouseEventArgs e)
        {
            // A downward wheel turn (negative delta) zooms in and an upward one zooms out, by 1.2
            // per event.
            if (e.Delta < 0)
            {
                ZoomIn(1.2f);
            }
            else
            {
                ZoomOut(1.2f);
            }
        }

        private void Control2D_KeyDownEvent(KeyEventArgs e)
        {
            Viewer.KeyDown(e);
        }

        private void Control2D_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Reports the position from the last mouse event kept in MousePoint, not the arguments
            // of this event.
            Viewer.MouseDblClick(MousePoint.X, MousePoint.Y);
        }

        private void Control2D_MouseDownEvent(MouseEventArgs e)
        {
            // -------------------------------------------------
            // Mouse click locations are transformed into background
            // -------------------------------------------------
            MousePoint = Matrix.Inversion().Transform(new PointF(e.X, e.Y));
            DblClick.X = MousePoint.X;
            DblClick.Y = MousePoint.Y;
            Viewer.MouseDown(MousePoint.X, MousePoint.Y, e.Button);
        }

        private void Control2D_MouseMoveEvent(MouseEventArgs e)
        {
            // -------------------------------------------------
            // Mouse click locations are transformed into background
            // -------------------------------------------------
            MousePoint = Matrix.Inversion().Transform(new PointF(e.X, e.Y));
            Viewer.MouseMove(MousePoint.X, MousePoint.Y, e.Button);
            ShowInfos();
        }

        private void Control2D_MouseUpEvent(MouseEventArgs e)
        {
            //  ---
            //  改变鼠标点击量纲
            //  ---
            MousePoint = Matrix.Inversion().Transform(new PointF(e.X, e.Y));
            Viewer.MouseUp(MousePoint.X, MousePoint.Y, e.Button);
        }

        private void Control2D_Render(IGraphics2D G)
        {
            // Any exception from focusing, drawing or updating the labels is caught and dropped,
            // so that frame stays unfinished.
            try
            {
                Control2D.Focus();
                Draw(G);
                ShowInfos();
            }
            catch (Exception)
            {
            }
        }

        private void Control2D_Resize(object sender, EventArgs e)
        {
            Viewer.ZoomFit();
            Redraw(true);
        }

        private void DestroyControl2D()
        {
            if (Control2D != null)
            {
                Control2D.LeaveGraphics();
                Controls.Remove(Control2D);
            }
        }

        private void Draw(IGraphics2D G)
        {
            // InitializeView runs first on every frame, so Matrix matches the current control size
            // and ViewArea before anything is drawn.
            InitializeView();
            G.KeepCache = KeepCache;
            G.Save();
            G.MultipleMatrix(Matrix);
            G.SetOriginMatrix();
            // Render subscribers run only when a Viewer is set, and always after it.
            if (Viewer != null)
            {
                Viewer.Draw(G);
                Render?.Invoke(G);
            }
            G.Restore();
        }

        private void HScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            ViewArea.X = e.NewValue;
            Redraw(true);
        }

        private void InitializeControl2D(Control2D newControl2D)
        {
            // The old surface releases its graphics and leaves Controls before the new one takes
            // over. Its back colour is copied over first, then replaced by ViewColor.
            DestroyControl2D();
            newControl2D.BackColor = Control2D.BackColor;
            Control2D = newControl2D;
            Control2D.BackColor = ViewColor;
             // The surface fills the control minus the scroll bar strips, clamped at zero for very
             // small controls.
             Control2D.Width = Math.Max(Width-VScrollBar.Width, 0);
           Control2D.Height = Math.Max(Height - HScrollBar.Height, 0);
            Control2D.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Control2D.Resize += Control2D_Resize;
            Control2D.Render += Control2D_Render;
            Control2D.MouseDoubleClick += Control2D_MouseDoubleClick;
            Control2D.MouseWheel += Canvas2D_MouseWheel;
            Control2D.MouseDownEvent += Control2D_MouseDownEvent;
            Control2D.MouseMoveEvent += Control2D_MouseMoveEvent;
            Control2D.MouseUpEvent += Control2D_MouseUpEvent;
            Control2D.KeyDownEvent += Control2D_KeyDownEvent;
            Controls.Add(Control2D);
        }

        private void InitializeControl2D()
        {
            InitializeControl2D(new GdiControl2D());
            // The graphics are entered once here; Acquire and Release give callers the same
            // Enter/Leave pair.
            Control2D.EnterGraphics();
        }

        private void SetContextMenuStrip()
        {
            // The stored strip is shown only while enabled, so disabling keeps it for a later
            // EnableContextMenuStrip.
            ContextMenuStrip = PrivateContextMenuEnabled ? PrivateContextMenuStrip : null;
        }

        private void ShowInfos()
        {
            lblCoord.Text = UnitSystem.Measure.Format(MousePoint.X) + ", " + UnitSystem.Measure.Format(MousePoint.Y);
            lblFPS.Text = $"{Control2D.FPS():0.00}";
        }

        private void VScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            // Inverse of the mapping in InitializeScrollBar, so a larger bar value means a lower
            // world Y.
            ViewArea.Y = VScrollBar.Minimum + (VScrollBar.Maximum - e.NewValue);
            Redraw(true);
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            VScrollBar = new VScrollBar();
            HScrollBar = new HScrollBar();
            lblCoord = new Label();
            lblFPS = new Label();
            Label2 = new Label();
            SuspendLayout();
            VScrollBar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            VScrollBar.LargeChange = 100;
            VScrollBar.Location = new System.Drawing.Point(424, 0);
            VScrollBar.Name = "VScrollBar";
            VScrollBar.Size = new System.Drawing.Size(16, 240);
            VScrollBar.TabIndex = 1;
            VScrollBar.Scroll += VScrollBar_Scroll;
            HScrollBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            HScrollBar.LargeChange = 100;
            HScrollBar.Location = new System.Drawing.Point(0, 240);
            HScrollBar.Name = "HScrollBar";
            HScrollBar.Size = new System.Drawing.Size(208, 16);
            HScrollBar.TabIndex = 2;
            HScrollBar.Scroll += HScrollBar_Scroll;
            lblCoord.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            lblCoord.BorderStyle = BorderStyle.Fixed3D;
            lblCoord.Location = new System.Drawing.Point(211, 240);
            lblCoord.Name = "lblCoord";
            lblCoord.Size = new System.Drawing.Size(134, 16);
            lblCoord.TabIndex = 3;
            lblFPS.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            lblFPS.BorderStyle = BorderStyle.Fixed3D;
            lblFPS.Location = new System.Drawing.Point(384, 240);
            lblFPS.Name = "lblFPS";
            lblFPS.Size = new System.Drawing.Size(41, 16);
            lblFPS.TabIndex = 4;
            Label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Label2.AutoSize = true;
            Label2.Location = new System.Drawing.Point(351, 240);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(27, 13);
            Label2.TabIndex = 5;
            Label2.Text = "FPS";
            Controls.Add(Label2);
            Controls.Add(lblFPS);
            Controls.Add(lblCoord);
            Controls.Add(HScrollBar);
            Controls.Add(VScrollBar);
            Name = "Canvas2D";
            Size = new System.Drawing.Size(440, 256);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
