/*
 * Edits the view type, elevation section, position and size of one ViewObject2D through a modal
 * dialog. The constructor lays out the controls and binds the fixed view list. Initialize then
 * takes the object, binds its elevation list and copies its six values into the controls.
 * OkButtonClick copies the same six values back and finally calls ResetCache on the object, while
 * Cancel only closes.
 */
using Tortatia.Products.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Edits a ViewObject2D in place. Fields are written back only when OK is clicked, so Cancel
    /// leaves the object as it was.
    /// </summary>
    public class ViewObject2DForm : Form
    {
        /// <summary>
        /// Null until Initialize assigns it; the OK handler writes straight into this instance.
        /// </summary>
        private ViewObject2D ViewObject;
        private IContainer components;
        private Utils.UI.ValueControl widthValue;
        private Utils.UI.ValueControl heightValue;
        private Label label5;
        private Label label4;
        private ComboBox elevationComboBox;
        private Label label6;
        private Label label1;
        private ComboBox viewComboBox;
        private Label label3;
        private Label label2;
        private Utils.UI.ValueControl yValue;
        private Utils.UI.ValueControl xValue;
        private Button okButton;
        private Button cancelButton;

        public ViewObject2DForm()
        {
            this.InitializeComponent();
            // The view list never changes, so it is built once here. Elevations depend on the
            // object and are loaded in Initialize.
            this.InitializeViews();
        }

        /// <summary>
        /// Must be called before the form is shown, because the OK handler dereferences ViewObject.
        /// </summary>
        public void Initialize(ViewObject2D viewObject)
        {
            this.ViewObject = viewObject;
            // The elevation list must be bound before its SelectedValue is set, or there is no
            // item to select.
            this.InitializeElevations();
            this.viewComboBox.SelectedValue = this.ViewObject.View;
            this.elevationComboBox.SelectedValue = this.ViewObject.SectionUUID ?? "";
            this.xValue.Value = this.ViewObject.X;
            this.yValue.Value = this.ViewObject.Y;
            this.widthValue.Value = this.ViewObject.Width;
            this.heightValue.Value = this.ViewObject.Height;
        }

        /// <summary>
        /// Rebuilds the list from the bound object's elevation contexts on each call, keying each
        /// item by the context's UUID and showing its name, so a second Initialize replaces the
        /// previous object's elevations.
        /// </summary>
        private void InitializeElevations()
        {
            List<ComboBoxItem> comboBoxItemList = new List<ComboBoxItem>();
            foreach (ElevationContext context in this.ViewObject.GetElevationContexts())
            {
                comboBoxItemList.Add(new ComboBoxItem(context.GetUUID(), context.GetName()));
            }
            this.elevationComboBox.DataSource = comboBoxItemList;
            this.elevationComboBox.ValueMember = "Value";
            this.elevationComboBox.DisplayMember = "Display";
        }

        private void InitializeViews()
        {
            List<ComboBoxItem> comboBoxItemList = new List<ComboBoxItem>();
            // Binding a non-empty list selects its first item, so Elevation shows until Initialize
            // selects the object's view.
            comboBoxItemList.Add(new ComboBoxItem(ViewObject2D.ViewEnum.Elevation, "Elevation"));
            comboBoxItemList.Add(new ComboBoxItem(ViewObject2D.ViewEnum.ISO, "ISO View"));
            comboBoxItemList.Add(new ComboBoxItem(ViewObject2D.ViewEnum.FrontView, "Front View"));
            this.viewComboBox.DataSource = comboBoxItemList;
            this.viewComboBox.ValueMember = "Value";
            this.viewComboBox.DisplayMember = "Display";
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            // Each combo box needs a selection here, because unboxing a null SelectedValue into
            // the enum throws.
            this.ViewObject.View = (ViewObject2D.ViewEnum)this.viewComboBox.SelectedValue;
            // Casting a null SelectedValue to string gives null rather than throwing, so with no
            // elevation selected SectionUUID becomes null.
            this.ViewObject.SectionUUID = (string)this.elevationComboBox.SelectedValue;
            this.ViewObject.X = this.xValue.GetValue<float>();
            this.ViewObject.Y = this.yValue.GetValue<float>();
            this.ViewObject.Width = this.widthValue.GetValue<float>();
            this.ViewObject.Height = this.heightValue.GetValue<float>();
            // Runs after all six fields are written, so the cache is reset once, with the final
            // values.
            this.ViewObject.ResetCache();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both buttons carry a DialogResult, so either click closes a modal dialog with that
        /// result; OK's Click handler runs before the caller sees OK. The combo boxes use
        /// DropDownList, so only listed items can be chosen, and each ValueControl holds a Single
        /// over the full float range.
        /// </summary>
        private void InitializeComponent()
        {
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.xValue = new Utils.UI.ValueControl();
            this.yValue = new Utils.UI.ValueControl();
            this.label2 = new Label();
            this.label3 = new Label();
            this.viewComboBox = new ComboBox();
            this.label1 = new Label();
            this.label6 = new Label();
            this.elevationComboBox = new ComboBox();
            this.label4 = new Label();
            this.label5 = new Label();
            this.heightValue = new Utils.UI.ValueControl();
            this.widthValue = new Utils.UI.ValueControl();
            this.SuspendLayout();
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(348, 136);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(104, 32);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(238, 136);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(104, 32);
            this.okButton.TabIndex = 9;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.OkButtonClick);
            this.xValue.Format = Utils.UI.ValueControl.FormatEnum.Dimension;
            this.xValue.Location = new System.Drawing.Point(316, 16);
            this.xValue.Maximum = 3.402823E+38f;
            this.xValue.Minimum = -3.402823E+38f;
            this.xValue.Name = "xValue";
            this.xValue.ReadOnly = false;
            this.xValue.Single = 0.0f;
            this.xValue.Size = new System.Drawing.Size(136, 20);
            this.xValue.String = "0";
            this.xValue.TabIndex = 14;
            this.xValue.Type = Utils.UI.ValueControl.TypeEnum.Single;
            this.xValue.Value = 0.0f;
            this.yValue.Format = Utils.UI.ValueControl.FormatEnum.Dimension;
            this.yValue.Location = new System.Drawing.Point(316, 42);
            this.yValue.Maximum = 3.402823E+38f;
            this.yValue.Minimum = -3.402823E+38f;
            this.yValue.Name = "yValue";
            this.yValue.ReadOnly = false;
            this.yValue.Single = 0.0f;
            this.yValue.Size = new System.Drawing.Size(136, 20);
            this.yValue.String = "0";
            this.yValue.TabIndex = 15;
            this.yValue.Type = Utils.UI.ValueControl.TypeEnum.Single;
            this.yValue.Value = 0.0f;
            this.label2.Location = new System.Drawing.Point(244, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 23);
            this.label2.TabIndex = 18;
            this.label2.Text = "X :";
            this.label3.Location = new System.Drawing.Point(245, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 23);
            this.label3.TabIndex = 19;
            this.label3.Text = "Y :";
            this.viewComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.viewComboBox.FormattingEnabled = true;
            this.viewComboBox.Location = new System.Drawing.Point(84, 13);
            this.viewComboBox.Name = "viewComboBox";
            this.viewComboBox.Size = new System.Drawing.Size(136, 21);
            this.viewComboBox.TabIndex = 22;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 23);
            this.label1.TabIndex = 23;
            this.label1.Text = "View :";
            this.label6.Location = new System.Drawing.Point(12, 42);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 23);
            this.label6.TabIndex = 25;
            this.label6.Text = "Elevation :";
            this.elevationComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.elevationComboBox.FormattingEnabled = true;
            this.elevationComboBox.Location = new System.Drawing.Point(84, 44);
            this.elevationComboBox.Name = "elevationComboBox";
            this.elevationComboBox.Size = new System.Drawing.Size(136, 21);
            this.elevationComboBox.TabIndex = 24;
            this.label4.Location = new System.Drawing.Point(245, 94);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 23);
            this.label4.TabIndex = 29;
            this.label4.Text = "Height :";
            this.label5.Location = new System.Drawing.Point(244, 68);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 23);
            this.label5.TabIndex = 28;
            this.label5.Text = "Width :";
            this.heightValue.Format = Utils.UI.ValueControl.FormatEnum.Dimension;
            this.heightValue.Location = new System.Drawing.Point(316, 94);
            this.heightValue.Maximum = 3.402823E+38f;
            this.heightValue.Minimum = -3.402823E+38f;
            this.heightValue.Name = "heightValue";
            this.heightValue.ReadOnly = false;
            this.heightValue.Single = 0.0f;
            this.heightValue.Size = new System.Drawing.Size(136, 20);
            this.heightValue.String = "0";
            this.heightValue.TabIndex = 27;
            this.heightValue.Type = Utils.UI.ValueControl.TypeEnum.Single;
            this.heightValue.Value = 0.0f;
            this.widthValue.Format = Utils.UI.ValueControl.FormatEnum.Dimension;
            this.widthValue.Location = new System.Drawing.Point(316, 68);
            this.widthValue.Maximum = 3.402823E+38f;
            this.widthValue.Minimum = -3.402823E+38f;
            this.widthValue.Name = "widthValue";
            this.widthValue.ReadOnly = false;
            this.widthValue.Single = 0.0f;
            this.widthValue.Size = new System.Drawing.Size(136, 20);
            this.widthValue.String = "0";
            this.widthValue.TabIndex = 26;
            this.widthValue.Type = Utils.UI.ValueControl.TypeEnum.Single;
            this.widthValue.Value = 0.0f;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 181);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.heightValue);
            this.Controls.Add(this.widthValue);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.elevationComboBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.viewComboBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.yValue);
            this.Controls.Add(this.xValue);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewObject2DForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Picture";
            this.ResumeLayout(false);
        }
    }
}
