/*
 * A property panel that edits a Dimension2D's orientation with two radio buttons. LoadObject
 * checks the button that matches eDimension, and SaveObject writes back whichever is checked.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Foundation.Canvas
{
	public class PropDimension : UserControl, IProperties
	{
		private System.ComponentModel.IContainer components;

		public PropDimension()
		{
			InitializeComponent();
			GlobalizationUI.Translate(this);
		}

		void IProperties.LoadObject(Object2D Obj)
		{
			Dimension2D Dimension2D = (Dimension2D)Obj;
			// A value other than Horizontal or Vertical leaves both buttons unchecked, as the
			// designer sets neither.
			switch (Dimension2D.eDimension)
			{
				case Dimension2D.EnumDimension.Horizontal:
					this.optDimensionHorz.Checked = true;
					break;
				case Dimension2D.EnumDimension.Vertical:
					this.optDimensionVert.Checked = true;
					break;
			}
		}

		void IProperties.SaveObject(Object2D Obj)
		{
			Dimension2D Dimension2D = (Dimension2D)Obj;
			// The two checks are independent, so if neither button is checked, eDimension keeps
			// its old value.
			if (this.optDimensionHorz.Checked)
			{
				Dimension2D.eDimension = global::Foundation.Canvas.Dimension2D.EnumDimension.Horizontal;
			}

			if (this.optDimensionVert.Checked)
			{
				Dimension2D.eDimension = global::Foundation.Canvas.Dimension2D.EnumDimension.Vertical;
			}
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
			this.optDimensionHorz = new System.Windows.Forms.RadioButton();
			this.optDimensionVert = new System.Windows.Forms.RadioButton();
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.GroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// optDimensionHorz
			// 
			this.optDimensionHorz.Location = new System.Drawing.Point(24, 24);
			this.optDimensionHorz.Name = "optDimensionHorz";
			this.optDimensionHorz.Size = new System.Drawing.Size(128, 16);
			this.optDimensionHorz.TabIndex = 10;
			this.optDimensionHorz.Text = "Horizontal";
			// 
			// optDimensionVert
			// 
			this.optDimensionVert.Location = new System.Drawing.Point(24, 48);
			this.optDimensionVert.Name = "optDimensionVert";
			this.optDimensionVert.Size = new System.Drawing.Size(128, 16);
			this.optDimensionVert.TabIndex = 11;
			this.optDimensionVert.Text = "Vertical";
			// 
			// GroupBox1
			// 
			this.GroupBox1.Controls.Add(this.optDimensionVert);
			this.GroupBox1.Controls.Add(this.optDimensionHorz);
			this.GroupBox1.Location = new System.Drawing.Point(3, 3);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(176, 80);
			this.GroupBox1.TabIndex = 1;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "Dimension properties";
			// 
			// UserControl1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.GroupBox1);
			this.Name = "UserControl1";
			this.Size = new System.Drawing.Size(184, 88);
			this.GroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		internal System.Windows.Forms.GroupBox GroupBox1;
		internal System.Windows.Forms.RadioButton optDimensionVert;
		internal System.Windows.Forms.RadioButton optDimensionHorz;
	}
}
