namespace MoDraw
{
	partial class UIList
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UIList));
			this.mainToolStrip = new System.Windows.Forms.ToolStrip();
			this.newStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.editToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.deleteToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.upToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.downToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.dataGridView = new System.Windows.Forms.DataGridView();
			this.mainToolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// mainToolStrip
			// 
			this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.newStripDropDownButton,
			this.editToolStripButton,
			this.deleteToolStripButton,
			this.upToolStripButton,
			this.downToolStripButton});
			this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
			this.mainToolStrip.Name = "mainToolStrip";
			this.mainToolStrip.Size = new System.Drawing.Size(515, 25);
			this.mainToolStrip.TabIndex = 1;
			this.mainToolStrip.Text = "toolStrip1";
			// 
			// newStripDropDownButton
			// 
			this.newStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("newStripDropDownButton.Image")));
			this.newStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.newStripDropDownButton.Name = "newStripDropDownButton";
			this.newStripDropDownButton.Size = new System.Drawing.Size(60, 22);
			this.newStripDropDownButton.Text = "New";
			// 
			// editToolStripButton
			// 
			this.editToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("editToolStripButton.Image")));
			this.editToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.editToolStripButton.Name = "editToolStripButton";
			this.editToolStripButton.Size = new System.Drawing.Size(47, 22);
			this.editToolStripButton.Text = "Edit";
			this.editToolStripButton.Click += new System.EventHandler(this.EditToolStripButtonClick);
			// 
			// deleteToolStripButton
			// 
			this.deleteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteToolStripButton.Image")));
			this.deleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.deleteToolStripButton.Name = "deleteToolStripButton";
			this.deleteToolStripButton.Size = new System.Drawing.Size(60, 22);
			this.deleteToolStripButton.Text = "Delete";
			this.deleteToolStripButton.Click += new System.EventHandler(this.DeleteToolStripButtonClick);
			// 
			// upToolStripButton
			// 
			this.upToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("upToolStripButton.Image")));
			this.upToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.upToolStripButton.Name = "upToolStripButton";
			this.upToolStripButton.Size = new System.Drawing.Size(42, 22);
			this.upToolStripButton.Text = "Up";
			this.upToolStripButton.Click += new System.EventHandler(this.UpToolStripButtonClick);
			// 
			// downToolStripButton
			// 
			this.downToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("downToolStripButton.Image")));
			this.downToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.downToolStripButton.Name = "downToolStripButton";
			this.downToolStripButton.Size = new System.Drawing.Size(58, 22);
			this.downToolStripButton.Text = "Down";
			this.downToolStripButton.Click += new System.EventHandler(this.DownToolStripButtonClick);
			// 
			// dataGridView
			// 
			this.dataGridView.AllowUserToAddRows = false;
			this.dataGridView.AllowUserToDeleteRows = false;
			this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView.Location = new System.Drawing.Point(0, 25);
			this.dataGridView.MultiSelect = false;
			this.dataGridView.Name = "dataGridView";
			this.dataGridView.ReadOnly = true;
			this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView.Size = new System.Drawing.Size(515, 238);
			this.dataGridView.TabIndex = 2;
			// 
			// UIList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dataGridView);
			this.Controls.Add(this.mainToolStrip);
			this.Name = "UIList";
			this.Size = new System.Drawing.Size(515, 263);
			this.mainToolStrip.ResumeLayout(false);
			this.mainToolStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
		private System.Windows.Forms.ToolStripDropDownButton newStripDropDownButton;
		private System.Windows.Forms.ToolStripButton downToolStripButton;
		private System.Windows.Forms.ToolStripButton upToolStripButton;
		private System.Windows.Forms.ToolStripButton deleteToolStripButton;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private System.Windows.Forms.ToolStripButton editToolStripButton;
		private System.Windows.Forms.ToolStrip mainToolStrip;
		private System.Windows.Forms.DataGridView dataGridView;
	}
}
