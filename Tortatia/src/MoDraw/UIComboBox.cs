/*
 * Shows a titled drop-down list whose items are Choice objects. Each item displays its Description
 * and binds SelectedValue to its Value. It can bind to a FieldUIItem's named property, to a
 * FieldUIItem's Custom and Value pair with a small override check box, or to a DataViewModel<T>
 * whose choices and visibility can change at run time. Only the view-model binding writes each
 * selection to the source as it changes; the other two use the binding's default update mode.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tortatia.Products.Shared;

namespace MoDraw
{
    /// <summary>
    /// Control for editing the data.
    /// </summary>
    public class UIComboBox : UserControl
    {
        private IContainer components;
        private TableLayoutPanel tableLayout;
        private CheckBox customCheckBox;
        private ComboBox comboBox;
        private Label labelTitle;

        public UIComboBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// SelectedValue is bound to the property named by field.FieldName, so picking an item
        /// writes that item's Value, such as a double from the dimension choice lists.
        /// </summary>
        public void Initialize(FieldUIItem field)
        {
            customCheckBox.Visible = false;
            labelTitle.Text = field.Title;
            comboBox.DataSource = field.Choices;
            comboBox.DisplayMember = "Description";
            comboBox.ValueMember = "Value";
            comboBox.DataBindings.Add("SelectedValue", field.Reference, field.FieldName);
        }

        /// <summary>
        /// The list and title stay disabled until Custom is checked. Toggling the small box writes
        /// Custom and then re-reads Value, so the list shows the source's current Value.
        /// </summary>
        public void InitializeCustom(FieldUIItem field)
        {
            customCheckBox.Visible = true;
            labelTitle.Text = field.Title;
            customCheckBox.DataBindings.Add("Checked", field.Reference, "Custom");
            customCheckBox.CheckStateChanged += (a, b) =>
            {
                comboBox.Enabled = customCheckBox.Checked;
                labelTitle.Enabled = customCheckBox.Checked;
                foreach (Binding binding in customCheckBox.DataBindings)
                {
                    binding.WriteValue();
                }
                foreach (Binding binding in comboBox.DataBindings)
                {
                    binding.ReadValue();
                }
            };
            comboBox.Enabled = false;
            labelTitle.Enabled = false;
            comboBox.DataSource = field.Choices;
            comboBox.DisplayMember = "Description";
            comboBox.ValueMember = "Value";
            comboBox.DataBindings.Add("SelectedValue", field.Reference, "Value");
        }

        /// <summary>
        /// T is the type of the view model's Value. Visible is nullable, and null counts as shown.
        /// </summary>
        public void Initialize<T>(DataViewModel<T> viewModel)
        {
            this.Visible = viewModel.Visible ?? true;
            customCheckBox.Visible = false;
            labelTitle.Text = viewModel.Title;
            comboBox.DataSource = viewModel.Choices;
            comboBox.DisplayMember = "Description";
            comboBox.ValueMember = "Value";
            viewModel.ChoicesChanged += () =>
            {
                var selected = viewModel.Value;
                comboBox.DataSource = null;
                comboBox.DataSource = viewModel.Choices;
                comboBox.DisplayMember = "Description";
                comboBox.ValueMember = "Value";
                // Resetting the data source loses the selection, so the prior value is put back.
                comboBox.SelectedValue = selected;
            };
            viewModel.VisibilityChanged += () =>
            {
                this.Visible = viewModel.Visible ?? true;
            };
            DataBindings.Add("Visible", viewModel, "Visible");
            // OnPropertyChanged writes each new selection to Value at once, and enabled formatting
            // lets the binding convert between the choice's Value and T.
            comboBox.DataBindings.Add("SelectedValue", viewModel, "Value", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts the title above the drop-down in the second column, with the custom box in the top
        /// cell of the first column. Both rows are fixed at 20 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            labelTitle = new Label();
            comboBox = new ComboBox();
            customCheckBox = new CheckBox();
            tableLayout = new TableLayoutPanel();
            tableLayout.SuspendLayout();
            SuspendLayout();

            // labelTitle
            labelTitle.Dock = DockStyle.Fill;
            labelTitle.Location = new System.Drawing.Point(21, 0);
            labelTitle.Name = "labelTitle";
            labelTitle.Size = new Size(580, 20);
            labelTitle.TabIndex = 0;
            labelTitle.Text = "Title";

            // comboBox
            comboBox.Dock = DockStyle.Fill;
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.FormattingEnabled = true;
            comboBox.Location = new System.Drawing.Point(21, 23);
            comboBox.Name = "comboBox";
            comboBox.Size = new Size(580, 21);
            comboBox.TabIndex = 1;

            // customCheckBox
            customCheckBox.AutoSize = true;
            customCheckBox.BackColor = SystemColors.ActiveCaption;
            customCheckBox.FlatStyle = FlatStyle.Flat;
            customCheckBox.Location = new System.Drawing.Point(3, 3);
            customCheckBox.Name = "customCheckBox";
            customCheckBox.Size = new Size(12, 11);
            customCheckBox.TabIndex = 2;
            customCheckBox.UseVisualStyleBackColor = false;

            // tableLayout
            tableLayout.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tableLayout.ColumnCount = 2;
            tableLayout.ColumnStyles.Add(new ColumnStyle());
            tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayout.Controls.Add(labelTitle, 1, 0);
            tableLayout.Controls.Add(comboBox, 1, 1);
            tableLayout.Controls.Add(customCheckBox, 0, 0);
            tableLayout.Location = new System.Drawing.Point(0, 0);
            tableLayout.Name = "tableLayout";
            tableLayout.RowCount = 2;
            tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayout.Size = new Size(604, 45);
            tableLayout.TabIndex = 3;

            // UIComboBox
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayout);
            Name = "UIComboBox";
            Size = new Size(604, 45);
            tableLayout.ResumeLayout(false);
            tableLayout.PerformLayout();
            ResumeLayout(false);
        }
    }
}
