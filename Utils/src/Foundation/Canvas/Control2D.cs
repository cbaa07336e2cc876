/*
 * A WinForms user control that turns its own key and mouse events into simpler events carrying
 * only the event arguments. Subclasses can also raise a Render event with an IGraphics2D.
 * InitializeComponent wires the form handlers, and each handler calls the matching protected Raise
 * method. That method invokes the public event only when it has subscribers. FPS reads the frame
 * rate from the protected TimerService.
 */
using System;
using System.Windows.Forms;

using Utils.Core;

namespace Foundation.Canvas
{
    public class Control2D : UserControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The designer properties and handlers are set up before the control is handed to
        /// GlobalizationUI.Translate.
        /// </summary>
        public Control2D()
        {
            InitializeComponent();
            GlobalizationUI.Translate(this);
        }

        /// <summary>
        /// FPS reads its rate from this timer, and nothing else in this class uses it.
        /// </summary>
        protected TimerService Timer = new TimerService();

        public void EnterGraphics()
        {

        }

        public double FPS()
        {
            return Timer.FramesPerSecond();
        }

        public delegate void KeyDownEventEventHandler(KeyEventArgs e);
        public event KeyDownEventEventHandler KeyDownEvent;

        public void LeaveGraphics()
        {

        }

        public delegate void MouseDownEventEventHandler(MouseEventArgs e);
        public event MouseDownEventEventHandler MouseDownEvent;

        public delegate void MouseMoveEventEventHandler(MouseEventArgs e);
        public event MouseMoveEventEventHandler MouseMoveEvent;

        public delegate void MouseUpEventEventHandler(MouseEventArgs e);
        public event MouseUpEventEventHandler MouseUpEvent;

        public delegate void RenderEventHandler(IGraphics2D G);
        public event RenderEventHandler Render;

        protected void RaiseDoubleClickEvent(EventArgs e) 
        {

        }

        /// <summary>
        /// Each Raise method checks for subscribers first, because invoking a null event delegate
        /// throws NullReferenceException.
        /// </summary>
        protected void RaiseKeyDownEvent(KeyEventArgs e)
        {
            if (KeyDownEvent != null)
            {
                KeyDownEvent(e);
            }
        }

        protected void RaiseMouseDownEvent(MouseEventArgs e)
        {
            if (MouseDownEvent != null)
            {
                MouseDownEvent(e);
            }
        }

        protected void RaiseMouseMoveEvent(MouseEventArgs e)
        {
            if (MouseMoveEvent != null)
            {
                MouseMoveEvent(e);
            }
        }

        protected void RaiseMouseUpEvent(MouseEventArgs e)
        {
            if (MouseUpEvent != null)
            {
                MouseUpEvent(e);
            }
        }

        /// <summary>
        /// Subclasses call this with their graphics object so subscribers can draw; Control2D
        /// itself never calls it.
        /// </summary>
        protected void RaiseRenderEvent(IGraphics2D G)
        {
            if (Render != null)
            {
                Render(G);
            }
        }

        private void Control2D_DoubleClick(object sender, EventArgs e)
        {
            RaiseDoubleClickEvent(e);
        }

        private void Control2D_KeyDown(object sender, KeyEventArgs e)
        {
            RaiseKeyDownEvent(e);
        }

        private void Control2D_MouseDown(object sender, MouseEventArgs e)
        {
            RaiseMouseDownEvent(e);
        }

        private void Control2D_MouseMove(object sender, MouseEventArgs e)
        {
            RaiseMouseMoveEvent(e);
        }

        private void Control2D_MouseUp(object sender, MouseEventArgs e)
        {
            RaiseMouseUpEvent(e);
        }

        /// <summary>
        /// Disposes the designer container only when disposing explicitly, and calls the base in
        /// finally so base disposal still runs if that throws.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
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

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "Control2D";
            DoubleClick += new EventHandler(Control2D_DoubleClick);
            MouseDown += new MouseEventHandler(Control2D_MouseDown);
            MouseMove += new MouseEventHandler(Control2D_MouseMove);
            MouseUp += new MouseEventHandler(Control2D_MouseUp);
            KeyDown += new KeyEventHandler(Control2D_KeyDown);
            ResumeLayout(false);
        }
    }
}
