namespace MoDraw
{
	partial class UIForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the form.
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
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UIForm));
			this.okButton = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.treeView = new System.Windows.Forms.TreeView();
			this.fieldsFlowLayout = new System.Windows.Forms.FlowLayoutPanel();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.okButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(284, 394);
			this.okButton.Name = "button1";
			this.okButton.Size = new System.Drawing.Size(112, 31);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// button2
			// 
			this.button2.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(402, 394);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(112, 31);
			this.button2.TabIndex = 1;
			this.button2.Text = "Cancel";
			this.button2.UseVisualStyleBackColor = true;
			// 
			// treeView
			// 
			this.treeView.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.treeView.FullRowSelect = true;
			this.treeView.HideSelection = false;
			this.treeView.ItemHeight = 32;
			this.treeView.Location = new System.Drawing.Point(12, 12);
			this.treeView.Name = "treeView";
			this.treeView.ShowLines = false;
			this.treeView.ShowRootLines = false;
			this.treeView.Size = new System.Drawing.Size(200, 376);
			this.treeView.TabIndex = 2;
			this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeView1AfterSelect);
			// 
			// flowLayoutPanel1
			// 
			this.fieldsFlowLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.fieldsFlowLayout.AutoScroll = true;
			this.fieldsFlowLayout.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.fieldsFlowLayout.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.fieldsFlowLayout.Location = new System.Drawing.Point(218, 12);
			this.fieldsFlowLayout.Name = "flowLayoutPanel1";
			this.fieldsFlowLayout.Size = new System.Drawing.Size(296, 376);
			this.fieldsFlowLayout.TabIndex = 3;
			this.fieldsFlowLayout.WrapContents = false;
			// 
			// UIForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(526, 437);
			this.Controls.Add(this.fieldsFlowLayout);
			this.Controls.Add(this.treeView);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.okButton);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UIForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "UIForm";
			this.ResumeLayout(false);
		}
		private System.Windows.Forms.FlowLayoutPanel fieldsFlowLayout;
		private System.Windows.Forms.TreeView treeView;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button okButton;
	}
}
