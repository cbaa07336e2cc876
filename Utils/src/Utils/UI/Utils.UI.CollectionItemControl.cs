using System;
using System.ComponentModel;
using System.Windows.Forms;
using Foundation;

namespace Utils.UI
{
	/// <summary>
	/// Compact editor: a label and a "..." button that opens a modal editor on the current object.
	/// </summary>
	public class CollectionItemControl : BaseControl
	{
		private System.ComponentModel.IContainer components;

		private Object CurrentObject;
		public Label lblTitle;
		public Button cmdEdit;

		public override object Data
		{
			get { return CurrentObject; }
			// The object passes through unchanged.
			set { CurrentObject = value; }
		}

		#region Общие методы

		public CollectionItemControl(string Name) : this()
		{
			this.Name = Name;
			lblTitle.Text = Name + " : ";
		}

		private void cmdEdit_Click(object sender, EventArgs e)
		{
			EditorForm editorForm = new EditorForm(CurrentObject, Name);
			// Blocks until the editor closes. The dialog result is ignored.
			editorForm.ShowDialog();
		}

		#endregion Общие методы

		public CollectionItemControl()
		{
			InitializeComponent();
			GlobalizationUI.Translate(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) components.Dispose();
			base.Dispose(disposing);
		}

		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.cmdEdit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(96, 20);
			this.lblTitle.TabIndex = 1;
			// 
			// cmdEdit
			// 
			this.cmdEdit.Location = new System.Drawing.Point(104, 0);
			this.cmdEdit.Name = "cmdEdit";
			this.cmdEdit.Size = new System.Drawing.Size(64, 20);
			this.cmdEdit.TabIndex = 2;
			this.cmdEdit.Text = "...";
			this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
			// 
			// CollectionItemControl
			// 
			this.Controls.Add(this.cmdEdit);
			this.Controls.Add(this.lblTitle);
			this.Name = "CollectionItemControl";
			this.Size = new System.Drawing.Size(168, 20);
			this.ResumeLayout(false);
		}
	}
}
