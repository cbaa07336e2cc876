/*
 * A property panel for Comment2D, reached through IProperties. LoadObject copies the text, arrow
 * visibility and text height into the controls, and SaveObject writes them back. Passing any other
 * Object2D makes the cast throw.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Utils.UI;

namespace Foundation.Canvas
{
	public class PropComment : UserControl, IProperties
	{
		private System.ComponentModel.IContainer components;

		public PropComment()
		{
			InitializeComponent();
			GlobalizationUI.Translate(this);
		}

		void IProperties.LoadObject(Object2D Obj)
		{
			Comment2D Comment2D = (Comment2D)Obj;
			this.txtComment.Text = Comment2D.Text;
			// The checkbox shows the inverse of HideArrow, and SaveObject inverts it back.
			this.chkShowArrow.Checked = !Comment2D.HideArrow;
			// The height is read through GetTextHeight() but saved straight to the TextHeight
			// field.
			this.valueTextHeight.Value = Comment2D.GetTextHeight();
		}

		void IProperties.SaveObject(Object2D Obj)
		{
			Comment2D Comment2D = (Comment2D)Obj;
			Comment2D.Text = this.txtComment.Text;
			Comment2D.HideArrow = !this.chkShowArrow.Checked;
			Comment2D.TextHeight = this.valueTextHeight.GetValue<float>();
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
			this.txtComment = new System.Windows.Forms.TextBox();
			this.Label1 = new System.Windows.Forms.Label();
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.valueTextHeight = new Utils.UI.ValueControl();
			this.lblFontSize = new System.Windows.Forms.Label();
			this.chkShowArrow = new System.Windows.Forms.CheckBox();
			this.GroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtComment
			// 
			this.txtComment.Location = new System.Drawing.Point(16, 56);
			this.txtComment.Multiline = true;
			this.txtComment.Name = "txtComment";
			this.txtComment.Size = new System.Drawing.Size(336, 128);
			this.txtComment.TabIndex = 1;
			// 
			// Label1
			// 
			this.Label1.Location = new System.Drawing.Point(16, 32);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(64, 16);
			this.Label1.TabIndex = 0;
			this.Label1.Text = "Comment :";
			// 
			// GroupBox1
			// 
			this.GroupBox1.Controls.Add(this.valueTextHeight);
			this.GroupBox1.Controls.Add(this.lblFontSize);
			this.GroupBox1.Controls.Add(this.chkShowArrow);
			this.GroupBox1.Controls.Add(this.txtComment);
			this.GroupBox1.Controls.Add(this.Label1);
			this.GroupBox1.Location = new System.Drawing.Point(4, 1);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(360, 221);
			this.GroupBox1.TabIndex = 1;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "Comment properties";
			// 
			// valueTextHeight
			// 
			this.valueTextHeight.Format = Utils.UI.ValueControl.FormatEnum.TwoDigits;
			this.valueTextHeight.Location = new System.Drawing.Point(232, 190);
			this.valueTextHeight.Maximum = 3.402823E+38F;
			this.valueTextHeight.Minimum = -3.402823E+38F;
			this.valueTextHeight.Name = "valueTextHeight";
			this.valueTextHeight.ReadOnly = false;
			this.valueTextHeight.Single = 0F;
			this.valueTextHeight.Size = new System.Drawing.Size(120, 20);
			this.valueTextHeight.String = "0";
			this.valueTextHeight.TabIndex = 5;
			this.valueTextHeight.Type = Utils.UI.ValueControl.TypeEnum.Single;
			this.valueTextHeight.Value = 0F;
			// 
			// lblFontSize
			// 
			this.lblFontSize.Location = new System.Drawing.Point(154, 193);
			this.lblFontSize.Name = "lblFontSize";
			this.lblFontSize.Size = new System.Drawing.Size(72, 15);
			this.lblFontSize.TabIndex = 4;
			this.lblFontSize.Text = "Text Height :";
			// 
			// chkShowArrow
			// 
			this.chkShowArrow.Location = new System.Drawing.Point(16, 192);
			this.chkShowArrow.Name = "chkShowArrow";
			this.chkShowArrow.Size = new System.Drawing.Size(104, 16);
			this.chkShowArrow.TabIndex = 2;
			this.chkShowArrow.Text = "Show Arrow";
			// 
			// PropComment
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.GroupBox1);
			this.Name = "PropComment";
			this.Size = new System.Drawing.Size(369, 222);
			this.GroupBox1.ResumeLayout(false);
			this.GroupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		internal System.Windows.Forms.CheckBox chkShowArrow;
		internal System.Windows.Forms.GroupBox GroupBox1;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.TextBox txtComment;
		internal System.Windows.Forms.Label lblFontSize;
		private ValueControl valueTextHeight;
	}
}
