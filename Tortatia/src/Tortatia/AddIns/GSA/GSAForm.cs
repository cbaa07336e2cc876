/*
 * Edits GSA quote settings held in RegistryOptions: distributor, contact, project name, quote
 * number, and three open-market description and price pairs labelled A, B and C. LoadData copies
 * the stored values into the controls, and SaveData writes them back through GSACommand helpers
 * under keys prefixed "GSA/". Initialize must run before the form is shown, because both methods
 * read Options. OK saves and closes with DialogResult.OK, while Cancel closes with
 * DialogResult.Cancel and writes nothing.
 */
using System;
using Utils.RegistryOptions;
using System.ComponentModel;
using System.Windows.Forms;

namespace Tortatia.AddIns.GSA
{
    public class GSAForm : Form
    {
        RegistryOptions Options;
        private IContainer components = null;

        private Utils.UI.ValueControl openMarketBValueControl;
        private Utils.UI.ValueControl openMarketCValueControl;
        private Utils.UI.ValueControl openMarketAValueControl;
        private TextBox openMarketATextBox;
        private TextBox openMarketBTextBox;
        private TextBox openMarketCTextBox;
        private Label label5;
        private Label label6;
        private GroupBox openMarketGroupBox;
        private Button cancelButton;
        private Button okButton;
        private Label label4;
        private TextBox quoteNoTextBox;
        private Label label3;
        private TextBox projectNameTextBox;
        private Label label2;
        private TextBox contactTextBox;
        private TextBox distributorTextBox;
        private Label label1;

        public GSAForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Options has to be stored before LoadData runs, since LoadData reads every field from it.
        /// </summary>
        public void Initialize(RegistryOptions options)
        {
            Options = options;
            LoadData();
        }

        public void LoadData()
        {
            distributorTextBox.Text = GSACommand.GetField(Options, "GSA/Distributor");
            contactTextBox.Text = GSACommand.GetField(Options, "GSA/Contact");
            projectNameTextBox.Text = GSACommand.GetField(Options, "GSA/ProjectName");
            quoteNoTextBox.Text = GSACommand.GetField(Options, "GSA/QuoteNo");
            openMarketATextBox.Text = GSACommand.GetField(Options, "GSA/OpenMarketADescription");
            openMarketBTextBox.Text = GSACommand.GetField(Options, "GSA/OpenMarketBDescription");
            openMarketCTextBox.Text = GSACommand.GetField(Options, "GSA/OpenMarketCDescription");
            openMarketAValueControl.Value = GSACommand.GetFloat(Options, "GSA/OpenMarketA");
            openMarketBValueControl.Value = GSACommand.GetFloat(Options, "GSA/OpenMarketB");
            openMarketCValueControl.Value = GSACommand.GetFloat(Options, "GSA/OpenMarketC");
        }

        /// <summary>
        /// Prices are read back as float, matching the Float type set on the value controls. Each
        /// field is written under the same key LoadData reads.
        /// </summary>
        public void SaveData()
        {
            GSACommand.SetField(Options, "GSA/Distributor", distributorTextBox.Text);
            GSACommand.SetField(Options, "GSA/Contact", contactTextBox.Text);
            GSACommand.SetField(Options, "GSA/ProjectName", projectNameTextBox.Text);
            GSACommand.SetField(Options, "GSA/QuoteNo", quoteNoTextBox.Text);
            GSACommand.SetField(Options, "GSA/OpenMarketADescription", openMarketATextBox.Text);
            GSACommand.SetField(Options, "GSA/OpenMarketBDescription", openMarketBTextBox.Text);
            GSACommand.SetField(Options, "GSA/OpenMarketCDescription", openMarketCTextBox.Text);
            GSACommand.SetField(Options, "GSA/OpenMarketA", openMarketAValueControl.GetValue<float>());
            GSACommand.SetField(Options, "GSA/OpenMarketB", openMarketBValueControl.GetValue<float>());
            GSACommand.SetField(Options, "GSA/OpenMarketC", openMarketCValueControl.GetValue<float>());
        }

        /// <summary>
        /// Runs before the dialog closes with its OK result; Cancel has no handler, so closing that
        /// way discards edits.
        /// </summary>
        void OkButtonClick(object sender, EventArgs e)
        {
            SaveData();
        }

        /// <summary>
        /// Disposes the component container only when called from Dispose rather than a finalizer,
        /// then lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and positions every control. The open-market value controls show currency, hold
        /// floats and accept the full float range, so no price limit is enforced here.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.distributorTextBox = new TextBox();
            this.contactTextBox = new TextBox();
            this.label2 = new Label();
            this.projectNameTextBox = new TextBox();
            this.label3 = new Label();
            this.quoteNoTextBox = new TextBox();
            this.label4 = new Label();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.openMarketGroupBox = new GroupBox();
            this.openMarketCTextBox = new TextBox();
            this.openMarketBTextBox = new TextBox();
            this.openMarketATextBox = new TextBox();
            this.label5 = new Label();
            this.label6 = new Label();
            this.openMarketAValueControl = new Utils.UI.ValueControl();
            this.openMarketBValueControl = new Utils.UI.ValueControl();
            this.openMarketCValueControl = new Utils.UI.ValueControl();
            this.openMarketGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Distributor :";
            // 
            // distributorTextBox
            // 
            this.distributorTextBox.Location = new System.Drawing.Point(114, 12);
            this.distributorTextBox.Name = "distributorTextBox";
            this.distributorTextBox.Size = new System.Drawing.Size(224, 20);
            this.distributorTextBox.TabIndex = 1;
            // 
            // contactTextBox
            // 
            this.contactTextBox.Location = new System.Drawing.Point(114, 35);
            this.contactTextBox.Name = "contactTextBox";
            this.contactTextBox.Size = new System.Drawing.Size(224, 20);
            this.contactTextBox.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "Contact :";
            // 
            // projectNameTextBox
            // 
            this.projectNameTextBox.Location = new System.Drawing.Point(114, 58);
            this.projectNameTextBox.Name = "projectNameTextBox";
            this.projectNameTextBox.Size = new System.Drawing.Size(224, 20);
            this.projectNameTextBox.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 23);
            this.label3.TabIndex = 4;
            this.label3.Text = "Project Name :";
            // 
            // quoteNoTextBox
            // 
            this.quoteNoTextBox.Location = new System.Drawing.Point(114, 81);
            this.quoteNoTextBox.Name = "quoteNoTextBox";
            this.quoteNoTextBox.Size = new System.Drawing.Size(224, 20);
            this.quoteNoTextBox.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 84);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 23);
            this.label4.TabIndex = 6;
            this.label4.Text = "Quote No. :";
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(12, 260);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(121, 37);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.OkButtonClick);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(185, 260);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(121, 37);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // openMarketGroupBox
            // 
            this.openMarketGroupBox.Controls.Add(this.openMarketCValueControl);
            this.openMarketGroupBox.Controls.Add(this.openMarketBValueControl);
            this.openMarketGroupBox.Controls.Add(this.openMarketAValueControl);
            this.openMarketGroupBox.Controls.Add(this.label6);
            this.openMarketGroupBox.Controls.Add(this.label5);
            this.openMarketGroupBox.Controls.Add(this.openMarketCTextBox);
            this.openMarketGroupBox.Controls.Add(this.openMarketBTextBox);
            this.openMarketGroupBox.Controls.Add(this.openMarketATextBox);
            this.openMarketGroupBox.Location = new System.Drawing.Point(12, 110);
            this.openMarketGroupBox.Name = "openMarketGroupBox";
            this.openMarketGroupBox.Size = new System.Drawing.Size(518, 144);
            this.openMarketGroupBox.TabIndex = 13;
            this.openMarketGroupBox.TabStop = false;
            this.openMarketGroupBox.Text = "Open Market";
            // 
            // openMarketCTextBox
            // 
            this.openMarketCTextBox.Location = new System.Drawing.Point(20, 103);
            this.openMarketCTextBox.Name = "openMarketCTextBox";
            this.openMarketCTextBox.Size = new System.Drawing.Size(306, 20);
            this.openMarketCTextBox.TabIndex = 15;
            // 
            // openMarketBTextBox
            // 
            this.openMarketBTextBox.Location = new System.Drawing.Point(20, 77);
            this.openMarketBTextBox.Name = "openMarketBTextBox";
            this.openMarketBTextBox.Size = new System.Drawing.Size(306, 20);
            this.openMarketBTextBox.TabIndex = 14;
            // 
            // openMarketATextBox
            // 
            this.openMarketATextBox.Location = new System.Drawing.Point(20, 51);
            this.openMarketATextBox.Name = "openMarketATextBox";
            this.openMarketATextBox.Size = new System.Drawing.Size(306, 20);
            this.openMarketATextBox.TabIndex = 13;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(20, 25);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(82, 23);
            this.label5.TabIndex = 16;
            this.label5.Text = "Description :";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(348, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(82, 23);
            this.label6.TabIndex = 17;
            this.label6.Text = "Price :";
            // 
            // openMarketAValueControl
            // 
            this.openMarketAValueControl.Format = Utils.UI.ValueControl.FormatEnum.Currency;
            this.openMarketAValueControl.Location = new System.Drawing.Point(348, 51);
            this.openMarketAValueControl.Maximum = 3.402823E+38F;
            this.openMarketAValueControl.Minimum = -3.402823E+38F;
            this.openMarketAValueControl.Name = "openMarketAValueControl";
            this.openMarketAValueControl.ReadOnly = false;
            this.openMarketAValueControl.Size = new System.Drawing.Size(121, 20);
            this.openMarketAValueControl.String = null;
            this.openMarketAValueControl.TabIndex = 18;
            this.openMarketAValueControl.Type = Utils.UI.ValueControl.TypeEnum.Float;
            this.openMarketAValueControl.Value = 0F;
            // 
            // openMarketBValueControl
            // 
            this.openMarketBValueControl.Format = Utils.UI.ValueControl.FormatEnum.Currency;
            this.openMarketBValueControl.Location = new System.Drawing.Point(348, 77);
            this.openMarketBValueControl.Maximum = 3.402823E+38F;
            this.openMarketBValueControl.Minimum = -3.402823E+38F;
            this.openMarketBValueControl.Name = "openMarketBValueControl";
            this.openMarketBValueControl.ReadOnly = false;
            this.openMarketBValueControl.Size = new System.Drawing.Size(121, 20);
            this.openMarketBValueControl.String = null;
            this.openMarketBValueControl.TabIndex = 19;
            this.openMarketBValueControl.Type = Utils.UI.ValueControl.TypeEnum.Float;
            this.openMarketBValueControl.Value = 0F;
            // 
            // openMarketCValueControl
            // 
            this.openMarketCValueControl.Format = Utils.UI.ValueControl.FormatEnum.Currency;
            this.openMarketCValueControl.Location = new System.Drawing.Point(348, 103);
            this.openMarketCValueControl.Maximum = 3.402823E+38F;
            this.openMarketCValueControl.Minimum = -3.402823E+38F;
            this.openMarketCValueControl.Name = "openMarketCValueControl";
            this.openMarketCValueControl.ReadOnly = false;
            this.openMarketCValueControl.Size = new System.Drawing.Size(121, 20);
            this.openMarketCValueControl.String = null;
            this.openMarketCValueControl.TabIndex = 20;
            this.openMarketCValueControl.Type = Utils.UI.ValueControl.TypeEnum.Float;
            this.openMarketCValueControl.Value = 0F;
            // 
            // GSAForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(574, 309);
            this.Controls.Add(this.openMarketGroupBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.quoteNoTextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.projectNameTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.contactTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.distributorTextBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "GSAForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "GSA Configuration";
            this.openMarketGroupBox.ResumeLayout(false);
            this.openMarketGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
