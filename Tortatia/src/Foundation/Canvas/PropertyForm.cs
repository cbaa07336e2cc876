/*
 * A host dialog for a property panel. Init adds the panel, loads the object into it and sizes the
 * form to fit. Apply saves, redraws the canvas and closes, while Cancel only closes. Apply is
 * enabled only if MoClientAccess.CanEditDocument() returns true when the form is built.
 */
using Tortatia.MoClient;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Foundation.Canvas
{
	public class PropertyForm : Form
	{
		private Object2D CurrentObject;
		private IProperties iProp;
		private Control PropControl;
		private System.ComponentModel.IContainer components;

		public PropertyForm()
		{
			InitializeComponent();
			GlobalizationUI.Translate(this);
			this.cmdApply.Enabled = MoClientAccess.CanEditDocument();
		}

		/// <summary>
		/// Init must be called before the form is shown. The control is added before it is cast to
		/// IProperties, so a control that does not implement it throws after it is already on the
		/// form.
		/// </summary>
		public void Init(Control Control, Object2D Obj)
		{
			this.CurrentObject = Obj;
			this.PropControl = Control;
			this.Controls.Add(this.PropControl);

			this.iProp = (IProperties)Control;
			this.iProp.LoadObject(this.CurrentObject);

			// Width minus ClientSize.Width is the border size, so the client area matches the
			// panel. For example, a panel 88 high plus a 24-high button and 10 gives a client
			// height of 122.
			this.Width = this.Width - this.ClientSize.Width + this.PropControl.Width;
			this.Height = this.Height - this.ClientSize.Height + this.PropControl.Height + this.cmdApply.Height + 10;
		}

		private void CmdApplyClick(object sender, EventArgs e)
		{
			this.iProp.SaveObject(this.CurrentObject);
			CanvasEnvironment.Redraw(false);
			this.Close();
		}

		private void CmdCancelClick(object sender, EventArgs e)
		{
			this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdApply = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(106, 230);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(80, 24);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.CmdCancelClick);
			// 
			// cmdApply
			// 
			this.cmdApply.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.cmdApply.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdApply.Location = new System.Drawing.Point(12, 230);
			this.cmdApply.Name = "cmdApply";
			this.cmdApply.Size = new System.Drawing.Size(88, 24);
			this.cmdApply.TabIndex = 2;
			this.cmdApply.Text = "Apply";
			this.cmdApply.Click += new System.EventHandler(this.CmdApplyClick);
			// 
			// PropertyForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(194, 266);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdApply);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "PropertyForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Properties";
			this.ResumeLayout(false);
		}

		internal System.Windows.Forms.Button cmdApply;
		internal System.Windows.Forms.Button cmdCancel;
	}
}
