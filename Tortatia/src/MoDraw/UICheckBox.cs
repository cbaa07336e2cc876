/*
 * Hosts a check box bound to a boolean, with an optional small custom check box beside it. It can
 * be wired to a FieldUIItem's named property, to a FieldUIItem's Custom and Value pair, or to a
 * DataViewModel<bool>. Edits are pushed to the source with WriteValue before Change is raised, so
 * handlers see the updated value. Each variant adds a binding on Checked, and WinForms rejects a
 * second binding to the same property, so one instance takes one Initialize call.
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
    public class UICheckBox : UserControl
    {
        public delegate void ChangeDelegate();

        public event ChangeDelegate Change;

        private IContainer components;
        private TableLayoutPanel tableLayout;
        private CheckBox customCheckBox;
        private CheckBox checkBox;

        public UICheckBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds Checked to field.FieldName on field.Reference. When no Change handler is attached,
        /// the handler returns before writing values back.
        /// </summary>
        public void Initialize(FieldUIItem field)
        {
            customCheckBox.Visible = false;
            checkBox.Text = field.Title;
            checkBox.DataBindings.Add("Checked", field.Reference, field.FieldName);
            checkBox.CheckedChanged += (a, b) =>
            {
                if (Change == null)
                    return;
                foreach (Binding binding in checkBox.DataBindings)
                {
                    binding.WriteValue();
                }
                Change();
            };
        }

        /// <summary>
        /// Binds the small box to Custom and the main box to Value. The main box starts disabled
        /// and becomes editable only while Custom is checked.
        /// </summary>
        public void InitializeCustom(FieldUIItem field)
        {
            customCheckBox.Visible = true;
            checkBox.Text = field.Title;
            customCheckBox.DataBindings.Add("Checked", field.Reference, "Custom");
            customCheckBox.CheckStateChanged += (a, b) =>
            {
                checkBox.Enabled = customCheckBox.Checked;
                // Custom is written first and Value is re-read afterward, so the main box shows
                // the Value the source holds after the Custom change.
                foreach (Binding binding in customCheckBox.DataBindings)
                {
                    binding.WriteValue();
                }
                foreach (Binding binding in checkBox.DataBindings)
                {
                    binding.ReadValue();
                }
            };
            checkBox.Enabled = false;
            checkBox.DataBindings.Add("Checked", field.Reference, "Value");
        }

        /// <summary>
        /// Mirrors the view model's Visible and Enabled now and on each change notification. A null
        /// Visible counts as shown and a null Enabled counts as disabled.
        /// </summary>
        public void Initialize(DataViewModel<bool> viewModel)
        {
            Visible = viewModel?.Visible ?? true;
            Enabled = viewModel?.Enabled ?? false;
            viewModel.VisibilityChanged += () =>
            {
                Visible = viewModel?.Visible ?? true;
            };
            viewModel.EnabledChanged += () =>
            {
                Enabled = viewModel?.Enabled ?? false;
            };
            customCheckBox.Visible = false;
            checkBox.Text = viewModel.Title;
            DataBindings.Add("Visible", viewModel, "Visible");
            checkBox.DataBindings.Add("Checked", viewModel, "Value");
            // Unlike the FieldUIItem variant, this one writes values back even when nothing
            // listens to Change.
            checkBox.CheckedChanged += (a, b) =>
            {
                foreach (Binding binding in checkBox.DataBindings)
                {
                    binding.WriteValue();
                }
                Change?.Invoke();
            };
        }

        /// <summary>
        /// Releases designer components only on explicit disposal, not on the finalizer path.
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
        /// Puts the custom box in an auto-sized first column and the main box in a column that
        /// takes the remaining width, in one row of 24 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            checkBox = new CheckBox();
            customCheckBox = new CheckBox();
            tableLayout = new TableLayoutPanel();
            tableLayout.SuspendLayout();
            SuspendLayout();

            // checkBox
            checkBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            checkBox.AutoSize = true;
            checkBox.Location = new System.Drawing.Point(21, 3);
            checkBox.Name = "checkBox";
            checkBox.Size = new Size(566, 14);
            checkBox.TabIndex = 1;
            checkBox.UseVisualStyleBackColor = true;

            // customCheckBox
            customCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            customCheckBox.AutoSize = true;
            customCheckBox.BackColor = SystemColors.ActiveCaption;
            customCheckBox.FlatStyle = FlatStyle.Flat;
            customCheckBox.Location = new System.Drawing.Point(3, 3);
            customCheckBox.Name = "customCheckBox";
            customCheckBox.Size = new Size(12, 11);
            customCheckBox.TabIndex = 3;
            customCheckBox.UseVisualStyleBackColor = false;

            // tableLayout
            tableLayout.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tableLayout.AutoSize = true;
            tableLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayout.ColumnCount = 2;
            tableLayout.ColumnStyles.Add(new ColumnStyle());
            tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayout.Controls.Add(customCheckBox, 0, 0);
            tableLayout.Controls.Add(checkBox, 1, 0);
            tableLayout.Location = new System.Drawing.Point(0, 0);
            tableLayout.Name = "tableLayout";
            tableLayout.RowCount = 1;
            tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            tableLayout.Size = new Size(590, 24);
            tableLayout.TabIndex = 4;

            // UICheckBox
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayout);
            Name = "UICheckBox";
            Size = new Size(590, 24);
            tableLayout.ResumeLayout(false);
            tableLayout.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
