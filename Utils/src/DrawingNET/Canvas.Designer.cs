namespace DrawingNET {
    partial class Canvas {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripButton zoomAllToolStripButton;
        private System.Windows.Forms.ToolStripStatusLabel coordStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStrip canvasToolStrip;
        private System.Windows.Forms.StatusStrip canvasStatusStrip;
        private System.Windows.Forms.MenuStrip canvasMenuStrip;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Canvas));
            this.canvasMenuStrip = new System.Windows.Forms.MenuStrip();
            this.canvasStatusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.coordStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.canvasToolStrip = new System.Windows.Forms.ToolStrip();
            this.zoomAllToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.canvasStatusStrip.SuspendLayout();
            this.canvasToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // canvasMenuStrip
            // 
            this.canvasMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.canvasMenuStrip.Name = "canvasMenuStrip";
            this.canvasMenuStrip.Size = new System.Drawing.Size(730, 24);
            this.canvasMenuStrip.TabIndex = 1;
            this.canvasMenuStrip.Text = "canvasMenuStrip";
            this.canvasMenuStrip.Visible = false;
            // 
            // canvasStatusStrip
            // 
            this.canvasStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.coordStatusLabel});
            this.canvasStatusStrip.Location = new System.Drawing.Point(0, 397);
            this.canvasStatusStrip.Name = "canvasStatusStrip";
            this.canvasStatusStrip.Size = new System.Drawing.Size(730, 24);
            this.canvasStatusStrip.TabIndex = 2;
            this.canvasStatusStrip.Text = "canvasStatusStrip";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(46, 19);
            this.toolStripStatusLabel1.Text = "Coord :";
            // 
            // coordStatusLabel
            // 
            this.coordStatusLabel.BackColor = System.Drawing.Color.Gainsboro;
            this.coordStatusLabel.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.coordStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.coordStatusLabel.Name = "coordStatusLabel";
            this.coordStatusLabel.Size = new System.Drawing.Size(37, 19);
            this.coordStatusLabel.Text = "(0; 0)";
            // 
            // canvasToolStrip
            // 
            this.canvasToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomAllToolStripButton});
            this.canvasToolStrip.Location = new System.Drawing.Point(0, 0);
            this.canvasToolStrip.Name = "canvasToolStrip";
            this.canvasToolStrip.Size = new System.Drawing.Size(730, 25);
            this.canvasToolStrip.TabIndex = 3;
            this.canvasToolStrip.Text = "canvasToolStrip";
            // 
            // zoomAllToolStripButton
            // 
            this.zoomAllToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomAllToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("zoomAllToolStripButton.Image")));
            this.zoomAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomAllToolStripButton.Name = "zoomAllToolStripButton";
            this.zoomAllToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.zoomAllToolStripButton.Text = "Zoom All";
            this.zoomAllToolStripButton.Click += new System.EventHandler(this.ZoomAllToolStripButtonClick);
            // 
            // Canvas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.canvasToolStrip);
            this.Controls.Add(this.canvasStatusStrip);
            this.Controls.Add(this.canvasMenuStrip);
            this.Name = "Canvas";
            this.Size = new System.Drawing.Size(730, 421);
            this.canvasStatusStrip.ResumeLayout(false);
            this.canvasStatusStrip.PerformLayout();
            this.canvasToolStrip.ResumeLayout(false);
            this.canvasToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
