/*
 * Draws a Control2D surface with GDI+: on every Paint it wraps the event's Graphics and the
 * control's back colour in a GdiGraphics2D and hands it to the Render handlers through
 * RaiseRenderEvent.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Foundation.Canvas;
using Utils.Core;

namespace Foundation.Canvas
{
    public class GdiControl2D : Control2D
    {
        private System.ComponentModel.IContainer components;

        public GdiControl2D()
        {
            InitializeComponent();
            GlobalizationUI.Translate(this);
        }

        /// <summary>
        /// The timer brackets only the Render handlers, so FPS measures their drawing time. Double
        /// buffering is switched on in InitializeComponent.
        /// </summary>
        private void GdiControl2D_Paint(object sender, PaintEventArgs e)
        {
            Timer.Start();
            // A new wrapper is built on each paint, because the event's Graphics is valid only
            // during that event.
            RaiseRenderEvent(new GdiGraphics2D(e.Graphics, BackColor));
            Timer.Stop();
        }

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            // base.Dispose runs in finally, so the control is still disposed if the container's
            // Dispose throws.
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BorderStyle = BorderStyle.Fixed3D;
            DoubleBuffered = true;
            Name = "GdiControl2D";
            Size = new System.Drawing.Size(399, 205);
            Paint += new PaintEventHandler(GdiControl2D_Paint);
            ResumeLayout(false);
        }
    }
}
