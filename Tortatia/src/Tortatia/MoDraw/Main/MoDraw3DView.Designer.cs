using System.ComponentModel;
using System.Windows.Forms;

namespace Tortatia.MoDraw.Main
{
    partial class MoDraw3DView
    {
        private ToolStrip toolStrip;
        private ToolStripButton photoToolStripButton;
        private ToolStripButton copyToolStripButton;
        private ToolStripButton saveToolStripButton;

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
	        var resources = new System.ComponentModel.ComponentResourceManager(typeof(MoDraw3DView));
	        this.toolStrip = new System.Windows.Forms.ToolStrip();
	        this.photoToolStripButton = new System.Windows.Forms.ToolStripButton();
	        this.copyToolStripButton = new System.Windows.Forms.ToolStripButton();
	        this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
	        this.toolStrip.SuspendLayout();
	        this.SuspendLayout();
	        // toolStrip
	        this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.photoToolStripButton,
            this.copyToolStripButton,
            this.saveToolStripButton});
	        this.toolStrip.Location = new System.Drawing.Point(0, 0);
	        this.toolStrip.Name = "toolStrip";
	        this.toolStrip.Size = new System.Drawing.Size(568, 25);
	        this.toolStrip.TabIndex = 2;
	        this.toolStrip.Text = "toolStrip";
	        // photoToolStripButton
	        this.photoToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("photoToolStripButton.Image")));
	        this.photoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
	        this.photoToolStripButton.Name = "photoToolStripButton";
	        this.photoToolStripButton.Size = new System.Drawing.Size(59, 22);
	        this.photoToolStripButton.Text = "Photo";
	        this.photoToolStripButton.Click += new System.EventHandler(this.PhotoToolStripButtonClick);
	        // copyToolStripButton
	        this.copyToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("copyToolStripButton.Image")));
	        this.copyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
	        this.copyToolStripButton.Name = "copyToolStripButton";
	        this.copyToolStripButton.Size = new System.Drawing.Size(91, 22);
	        this.copyToolStripButton.Text = "Copy Image";
	        this.copyToolStripButton.Click += new System.EventHandler(this.CopyToolStripButtonClick);
	        // saveToolStripButton
	        this.saveToolStripButton.Image = MoDrawResources.Icons_16x16_SaveIcon;
	        this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
	        this.saveToolStripButton.Name = "saveToolStripButton";
	        this.saveToolStripButton.Size = new System.Drawing.Size(63, 22);
	        this.saveToolStripButton.Text = "Save ...";
	        this.saveToolStripButton.Click += new System.EventHandler(this.SaveToolStripButton_Click);
	        // MoDraw3DView
	        this.Controls.Add(this.toolStrip);
	        this.Name = "MoDraw3DView";
	        this.Size = new System.Drawing.Size(568, 272);
	        this.Load += new System.EventHandler(this.MoDraw3DView_Load);
	        this.toolStrip.ResumeLayout(false);
	        this.toolStrip.PerformLayout();
	        this.ResumeLayout(false);
	        this.PerformLayout();

        }
    }
}
