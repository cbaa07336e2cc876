/*
 * Shows a fixed dialog that asks what to do when the bill of material needs a rebuild. Each button
 * stores its choice and closes the form, and the caller reads the choice with GetResult after the
 * dialog closes. The keep-and-rebuild button appears only when MoClientAccess allows it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Foundation;
using Tortatia.MoClient;

namespace Tortatia.MoDraw.Main
{
	public class MoMoneyAskBuildForm : Form
	{
		private Button buttonDoNothing;

		private Button buttonClearAndRebuild;

		private Button buttonKeepAndRebuild;

		private PictureBox pictureBox1;

		private TextBox textBox1;

		/// <summary>
		/// Starts as KeepAndRebuild, the enum's first member, until a button sets it.
		/// </summary>
		private MoMoneyAskBuildForm.ResultEnum Result;

		public MoMoneyAskBuildForm()
		{
			this.InitializeComponent();
			// Runs after InitializeComponent, so the controls and their texts already exist when
			// they are translated.
			GlobalizationUI.Translate(this);
			this.buttonKeepAndRebuild.Visible = MoClientAccess.HasKeepAndRebuild();
		}

		public void ButtonClearAndRebuildClick(object sender, EventArgs e)
		{
			this.Result = MoMoneyAskBuildForm.ResultEnum.ClearAndRebuild;
			base.Close();
		}

		public void ButtonDoNothingClick(object sender, EventArgs e)
		{
			this.Result = MoMoneyAskBuildForm.ResultEnum.DoNothing;
			base.Close();
		}

		public void ButtonKeepAndRebuildClick(object sender, EventArgs e)
		{
			this.Result = MoMoneyAskBuildForm.ResultEnum.KeepAndRebuild;
			base.Close();
		}

		public MoMoneyAskBuildForm.ResultEnum GetResult()
		{
			return this.Result;
		}

		/// <summary>
		/// Stacks the text and three equal-width buttons vertically, with the tab order running
		/// from the bottom button up. There is no control box, so the dialog is meant to be closed
		/// through a button.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MoMoneyAskBuildForm));
			this.buttonKeepAndRebuild = new Button();
			this.buttonClearAndRebuild = new Button();
			this.buttonDoNothing = new Button();
			this.pictureBox1 = new PictureBox();
			this.textBox1 = new TextBox();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			base.SuspendLayout();
			this.buttonKeepAndRebuild.Location = new Point(109, 170);
			this.buttonKeepAndRebuild.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.buttonKeepAndRebuild.Name = "buttonKeepAndRebuild";
			this.buttonKeepAndRebuild.Size = new Size(403, 32);
			this.buttonKeepAndRebuild.TabIndex = 0;
			this.buttonKeepAndRebuild.Text = "Keep My Personal Modifications And Rebuild";
			this.buttonKeepAndRebuild.UseVisualStyleBackColor = true;
			this.buttonKeepAndRebuild.Click += new EventHandler(this.ButtonKeepAndRebuildClick);
			this.buttonClearAndRebuild.Location = new Point(109, 128);
			this.buttonClearAndRebuild.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.buttonClearAndRebuild.Name = "buttonClearAndRebuild";
			this.buttonClearAndRebuild.Size = new Size(403, 34);
			this.buttonClearAndRebuild.TabIndex = 1;
			this.buttonClearAndRebuild.Text = "Delete The Current BOM And Rebuild";
			this.buttonClearAndRebuild.UseVisualStyleBackColor = true;
			this.buttonClearAndRebuild.Click += new EventHandler(this.ButtonClearAndRebuildClick);
			this.buttonDoNothing.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.buttonDoNothing.Location = new Point(109, 86);
			this.buttonDoNothing.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.buttonDoNothing.Name = "buttonDoNothing";
			this.buttonDoNothing.Size = new Size(403, 34);
			this.buttonDoNothing.TabIndex = 2;
			this.buttonDoNothing.Text = "Keep The Current BOM";
			this.buttonDoNothing.UseVisualStyleBackColor = true;
			this.buttonDoNothing.Click += new EventHandler(this.ButtonDoNothingClick);
			this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
			this.pictureBox1.Location = new Point(16, 15);
			this.pictureBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(61, 49);
			this.pictureBox1.TabIndex = 3;
			this.pictureBox1.TabStop = false;
			this.textBox1.BackColor = Color.LemonChiffon;
			this.textBox1.BorderStyle = BorderStyle.FixedSingle;
			this.textBox1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.textBox1.ForeColor = Color.Black;
			this.textBox1.Location = new Point(109, 15);
			this.textBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new Size(402, 64);
			this.textBox1.TabIndex = 4;
			this.textBox1.Text = "The Bill of Material needs to be rebuilt.\r\n\r\nWhat do you want to do ?\r\n";
			base.AutoScaleMode = AutoScaleMode.None;
			base.ClientSize = new Size(528, 218);
			base.ControlBox = false;
			base.Controls.Add(this.textBox1);
			base.Controls.Add(this.pictureBox1);
			base.Controls.Add(this.buttonDoNothing);
			base.Controls.Add(this.buttonClearAndRebuild);
			base.Controls.Add(this.buttonKeepAndRebuild);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			base.Name = "MoMoneyAskBuildForm";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Rebuild";
			((ISupportInitialize)this.pictureBox1).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		public enum ResultEnum
		{
			KeepAndRebuild,
			ClearAndRebuild,
			DoNothing
		}
	}
}
