/*
 * A labelled drop-down list that edits one value of the type in Type: the list holds strings,
 * Converter.ToString turns the value into one on write, and Converter.FromString turns the
 * selected string back on read.
 */
using System;
using Utils.Core;
using System.Windows.Forms;
using Foundation;

namespace Utils.UI
{
	public class ChoiceControl : BaseControl
	{
		private readonly System.ComponentModel.IContainer components;

		internal System.Windows.Forms.Label lblTitle;
		internal System.Windows.Forms.ComboBox cbCombo;

		public override object Data
		{
			get { return Converter.FromString(Type, (string)cbCombo.SelectedItem); }
			// If no entry equals the value's string, SelectedIndex stays -1 and SelectValidItem
			// falls back to the first entry.
			set { cbCombo.SelectedItem = Converter.ToString(Type, value); ComboBoxCommand.SelectValidItem(cbCombo); }
		}

		public ChoiceControl()
		{
			InitializeComponent();
			GlobalizationUI.Translate(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.cbCombo = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(104, 20);
			this.lblTitle.TabIndex = 2;
			// 
			// cbCombo
			// 
			this.cbCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCombo.Location = new System.Drawing.Point(104, 0);
			this.cbCombo.Name = "cbCombo";
			this.cbCombo.Size = new System.Drawing.Size(136, 21);
			this.cbCombo.TabIndex = 3;
			// 
			// ChoiceControl
			// 
			this.Controls.Add(this.cbCombo);
			this.Controls.Add(this.lblTitle);
			this.Name = "ChoiceControl";
			this.Size = new System.Drawing.Size(296, 21);
			this.ResumeLayout(false);
		}
	}
}
