using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace Foundation.Canvas
{
    public partial class LayerListForm
    {
        
        //Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.lvLayers = new System.Windows.Forms.ListView();
			this.lvcLayer = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(148, 324);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(112, 24);
			this.cmdCancel.TabIndex = 6;
			this.cmdCancel.Text = "Cancel";
			// 
			// cmdOk
			// 
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOk.Location = new System.Drawing.Point(12, 324);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(112, 24);
			this.cmdOk.TabIndex = 5;
			this.cmdOk.Text = "OK";
			this.cmdOk.Click += new System.EventHandler(this.CmdOkClick);
			// 
			// lvLayers
			// 
			this.lvLayers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvcLayer});
			this.lvLayers.FullRowSelect = true;
			this.lvLayers.GridLines = true;
			this.lvLayers.HideSelection = false;
			this.lvLayers.Location = new System.Drawing.Point(12, 12);
			this.lvLayers.Name = "lvLayers";
			this.lvLayers.Size = new System.Drawing.Size(248, 304);
			this.lvLayers.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvLayers.TabIndex = 4;
			this.lvLayers.UseCompatibleStateImageBehavior = false;
			this.lvLayers.View = System.Windows.Forms.View.Details;
			// 
			// lvcLayer
			// 
			this.lvcLayer.Text = "Layer";
			this.lvcLayer.Width = 236;
			// 
			// NewLayterListForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(276, 355);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.lvLayers);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "NewLayterListForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Layers";
			this.Load += new System.EventHandler(this.NewLayterListFormLoad);
			this.ResumeLayout(false);
		}
        internal ColumnHeader lvcLayer;
        internal ListView lvLayers;
        internal Button cmdOk;
        internal Button cmdCancel;
    }
}
