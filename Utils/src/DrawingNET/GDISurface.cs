/*
 * A picture box fills this control and does the actual painting. Initialize stores the owning
 * Canvas and sends the box's mouse events to it, and must run before the first paint, which reads
 * Canvas. Each paint flips the Graphics so Y runs upward from the bottom edge, then draws
 * Canvas.GetMainDrawing() with a new GDIDrawer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Foundation;


namespace DrawingNET
{
    public class GDISurface : UserControl
    {
        Canvas Canvas;
        System.ComponentModel.IContainer components;
        public PictureBox pictureBox;

        public GDISurface()
        {
            InitializeComponent();
            GlobalizationUI.Translate(this);
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                // The picture box is what shows on screen, and its color also becomes the drawer's
                // OpaqueColor at paint time.
                pictureBox.BackColor = value;
                base.BackColor = value;
            }
        }

        public void Initialize(Canvas canvas)
        {
            Canvas = canvas;

            pictureBox.MouseEnter += canvas.FireMouseEnter;
            pictureBox.MouseDown += canvas.FireMouseDown;
            pictureBox.MouseMove += canvas.FireMouseMove;
            pictureBox.MouseUp += canvas.FireMouseUp;
            pictureBox.MouseWheel += canvas.FireMouseWheel;
        }

        public void MakeActive()
        {
            pictureBox.Focus();
        }

        public void Redraw()
        {
            // Invalidate only queues a repaint; the drawing happens later in PictureBoxPaint.
            pictureBox.Invalidate();
        }

        void PictureBoxPaint(object sender, PaintEventArgs e)
        {
            try
            {
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                e.Graphics.ScaleTransform(1, -1);
                // Both calls prepend, so the translation acts first: y → H − y, and with H = 400,
                // y = 10 lands on pixel row 390.
                e.Graphics.TranslateTransform(0, -pictureBox.ClientSize.Height);

                GDIDrawer drawer = new GDIDrawer(e.Graphics);
                // Opaque colors other than black turn into the background color.
                drawer.SetOpaqueColor(pictureBox.BackColor);
                Canvas.GetMainDrawing().Draw(drawer);
            }
            catch (Exception)
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            pictureBox = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)pictureBox).BeginInit();
            SuspendLayout();
            // 
            // pictureBox
            // 
            pictureBox.BackColor = Color.LightSteelBlue;
            pictureBox.Dock = DockStyle.Fill;
            pictureBox.Location = new Point(0, 0);
            pictureBox.Name = "pictureBox";
            pictureBox.Size = new Size(756, 392);
            pictureBox.TabIndex = 5;
            pictureBox.TabStop = false;
            pictureBox.Paint += new PaintEventHandler(PictureBoxPaint);
            // 
            // GDISurface
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pictureBox);
            Name = "GDICanvas";
            Size = new Size(756, 392);
            ((System.ComponentModel.ISupportInitialize)pictureBox).EndInit();
            ResumeLayout(false);
        }
    }
}
