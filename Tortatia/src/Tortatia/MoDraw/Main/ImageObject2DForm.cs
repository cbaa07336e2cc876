/*
 * A modal dialog that edits an ImageObject2D's content name, position and size. The caller must
 * pass the object to Initialize before showing the form; Initialize fills the name list from the
 * current project's contents and copies the object's values into the controls. Values are written
 * back only in OkButtonClick, so closing with Cancel leaves the object as it was. The Pictures
 * button opens a ContentForm and then reloads the name list.
 */
namespace Tortatia.MoDraw.Main
{
	using System;
	using System.Windows.Forms;

	public class ImageObject2DForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null; 
		/// <summary>
		/// Null until Initialize runs; OkButtonClick dereferences it without a check.
		/// </summary>
		private ImageObject2D ImageObject2D = null;
		private System.Windows.Forms.Button picturesButton;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private Utils.UI.ValueControl heightValue;
		private Utils.UI.ValueControl widthValue;
		private Utils.UI.ValueControl yValue;
		private Utils.UI.ValueControl xValue;
		private System.Windows.Forms.ComboBox contentComboBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Label label1;

		public ImageObject2DForm()
		{
			this.InitializeComponent();
		}

		public void Initialize(ImageObject2D imageObject)
		{
			this.ImageObject2D = imageObject;

			// The list must be filled first, because this drop-down-list combo box can select only
			// names that are among its items.
			this.InitializeContent();

			this.contentComboBox.SelectedItem = this.ImageObject2D.ContentName;
			this.xValue.Value = this.ImageObject2D.X;
			this.yValue.Value = this.ImageObject2D.Y;
			this.widthValue.Value = this.ImageObject2D.Width;
			this.heightValue.Value = this.ImageObject2D.Height;
		}

		/// <summary>
		/// With nothing selected, SetContent receives an empty string rather than null.
		/// </summary>
		private string GetSelectedName()
		{
			if (this.contentComboBox.SelectedItem != null)
			{
				return this.contentComboBox.SelectedItem.ToString();
			}

			return "";
		}

		private void InitializeContent()
		{
			// Kept so the current choice survives the reload; if the name is no longer listed,
			// nothing ends up selected.
			object select = this.contentComboBox.SelectedItem;

			this.contentComboBox.Items.Clear();

			foreach (ProjectContent content in MoDrawMain.Instance.Project.Contents)
			{
				this.contentComboBox.Items.Add(content.Name);
			}

			this.contentComboBox.SelectedItem = select;
		}

		private void OkButtonClick(object sender, System.EventArgs e)
		{
			this.ImageObject2D.SetContent(this.GetSelectedName());
			// Read as float to match the Single type set on each value control.
			this.ImageObject2D.X = this.xValue.GetValue<float>();
			this.ImageObject2D.Y = this.yValue.GetValue<float>();
			this.ImageObject2D.Width = this.widthValue.GetValue<float>();
			this.ImageObject2D.Height = this.heightValue.GetValue<float>();
		}

		private void PicturesButtonClick(object sender, System.EventArgs e)
		{
			ContentForm contentForm = new ContentForm();
			contentForm.ShowDialog();

			// Reloaded after the dialog closes so names added or removed there show up in the
			// list.
			this.InitializeContent();
		}

		#region Windows Forms

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageObject2DForm));
			this.label1 = new System.Windows.Forms.Label();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.contentComboBox = new System.Windows.Forms.ComboBox();
			this.xValue = new Utils.UI.ValueControl();
			this.yValue = new Utils.UI.ValueControl();
			this.widthValue = new Utils.UI.ValueControl();
			this.heightValue = new Utils.UI.ValueControl();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.picturesButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 23);
			this.label1.TabIndex = 11;
			this.label1.Text = "Name :";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(201, 178);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(104, 32);
			this.cancelButton.TabIndex = 10;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(91, 178);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(104, 32);
			this.okButton.TabIndex = 9;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.OkButtonClick);
			// 
			// contentComboBox
			// 
			this.contentComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.contentComboBox.FormattingEnabled = true;
			this.contentComboBox.Location = new System.Drawing.Point(84, 9);
			this.contentComboBox.Name = "contentComboBox";
			this.contentComboBox.Size = new System.Drawing.Size(136, 21);
			this.contentComboBox.TabIndex = 12;
			// 
			// xValue
			// 
			this.xValue.Format = Utils.UI.ValueControl.FormatEnum.Default;
			this.xValue.Location = new System.Drawing.Point(84, 41);
			this.xValue.Maximum = 3.402823E+38F;
			this.xValue.Minimum = -3.402823E+38F;
			this.xValue.Name = "xValue";
			this.xValue.ReadOnly = false;
			this.xValue.Single = 0F;
			this.xValue.Size = new System.Drawing.Size(136, 20);
			this.xValue.String = "0";
			this.xValue.TabIndex = 14;
			this.xValue.Type = Utils.UI.ValueControl.TypeEnum.Single;
			this.xValue.Value = ((object)(0F));
			// 
			// yValue
			// 
			this.yValue.Format = Utils.UI.ValueControl.FormatEnum.Default;
			this.yValue.Location = new System.Drawing.Point(84, 67);
			this.yValue.Maximum = 3.402823E+38F;
			this.yValue.Minimum = -3.402823E+38F;
			this.yValue.Name = "yValue";
			this.yValue.ReadOnly = false;
			this.yValue.Single = 0F;
			this.yValue.Size = new System.Drawing.Size(136, 20);
			this.yValue.String = "0";
			this.yValue.TabIndex = 15;
			this.yValue.Type = Utils.UI.ValueControl.TypeEnum.Single;
			this.yValue.Value = ((object)(0F));
			// 
			// widthValue
			// 
			this.widthValue.Format = Utils.UI.ValueControl.FormatEnum.Default;
			this.widthValue.Location = new System.Drawing.Point(84, 93);
			this.widthValue.Maximum = 3.402823E+38F;
			this.widthValue.Minimum = -3.402823E+38F;
			this.widthValue.Name = "widthValue";
			this.widthValue.ReadOnly = false;
			this.widthValue.Single = 0F;
			this.widthValue.Size = new System.Drawing.Size(136, 20);
			this.widthValue.String = "0";
			this.widthValue.TabIndex = 16;
			this.widthValue.Type = Utils.UI.ValueControl.TypeEnum.Single;
			this.widthValue.Value = ((object)(0F));
			// 
			// heightValue
			// 
			this.heightValue.Format = Utils.UI.ValueControl.FormatEnum.Default;
			this.heightValue.Location = new System.Drawing.Point(84, 119);
			this.heightValue.Maximum = 3.402823E+38F;
			this.heightValue.Minimum = -3.402823E+38F;
			this.heightValue.Name = "heightValue";
			this.heightValue.ReadOnly = false;
			this.heightValue.Single = 0F;
			this.heightValue.Size = new System.Drawing.Size(136, 20);
			this.heightValue.String = "0";
			this.heightValue.TabIndex = 17;
			this.heightValue.Type = Utils.UI.ValueControl.TypeEnum.Single;
			this.heightValue.Value = ((object)(0F));
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 41);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 23);
			this.label2.TabIndex = 18;
			this.label2.Text = "X :";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(13, 67);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(65, 23);
			this.label3.TabIndex = 19;
			this.label3.Text = "Y :";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(13, 93);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(65, 23);
			this.label4.TabIndex = 20;
			this.label4.Text = "Width :";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(13, 119);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(65, 23);
			this.label5.TabIndex = 21;
			this.label5.Text = "Height :";
			// 
			// picturesButton
			// 
			this.picturesButton.Location = new System.Drawing.Point(227, 9);
			this.picturesButton.Name = "picturesButton";
			this.picturesButton.Size = new System.Drawing.Size(78, 23);
			this.picturesButton.TabIndex = 22;
			this.picturesButton.Text = "Pictures ...";
			this.picturesButton.UseVisualStyleBackColor = true;
			this.picturesButton.Click += new System.EventHandler(this.PicturesButtonClick);
			// 
			// ImageObject2DForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(313, 222);
			this.Controls.Add(this.picturesButton);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.heightValue);
			this.Controls.Add(this.widthValue);
			this.Controls.Add(this.yValue);
			this.Controls.Add(this.xValue);
			this.Controls.Add(this.contentComboBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImageObject2DForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Picture";
			this.ResumeLayout(false);

		}

		#endregion
	}
}
