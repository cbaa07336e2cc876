using System.ComponentModel;
using System.Windows.Forms;

namespace Tortatia.MoDraw.Main
{
    partial class MoDrawStatus
    {
        private IContainer components = null;
        internal StatusStrip StatusStrip;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            StatusStrip = new StatusStrip();
            SuspendLayout();

            StatusStrip.AutoSize = false;
            StatusStrip.Location = new System.Drawing.Point(0, 0);
            StatusStrip.Name = "StatusStrip";
            StatusStrip.Size = new System.Drawing.Size(486, 28);
            StatusStrip.TabIndex = 0;
            StatusStrip.Text = "StatusStrip";

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(StatusStrip);
            Name = "MoDrawStatus";
            Size = new System.Drawing.Size(486, 28);
            ResumeLayout(false);
        }
    }
}
