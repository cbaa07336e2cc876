/*
 * Lets the user choose the 2D rendering engine and keeps the choice as a registry setting. On Load
 * the combo gets its two entries and is set to the stored index, with "0" as the default; OK
 * writes the current index back under the same keys. Both buttons carry a DialogResult, so either
 * one closes the form when it is shown as a dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Utils.Core;

namespace Foundation.Canvas
{
    /// <summary>
    /// Stores the chosen 2D engine as the combo index: 0 for GDI+, 1 for OpenGL.
    /// </summary>
    public class Engine2DForm : Form
    {
        private IContainer components;
        internal Button cmdOK;
        internal Button cmdCancel;
        internal ComboBox cbEngine2D;
        internal Label Label1;

        public Engine2DForm()
        {
            InitializeComponent();
            GlobalizationUI.Translate(this);
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Saved only on OK; Cancel leaves the stored setting unchanged.
            RegistryService.SaveSetting("MoDraw3", "Canvas", "Engine2D", cbEngine2D.SelectedIndex.ToString());
        }

        private void Engine2DForm_Load(object sender, EventArgs e)
        {
            cbEngine2D.Items.Add("GDI+");
            cbEngine2D.Items.Add("OpenGL");
            // Items must be added before this line, or setting SelectedIndex throws. A stored
            // value that is not a number, or is outside 0 to 1, also throws.
            cbEngine2D.SelectedIndex = int.Parse(RegistryService.GetSetting("MoDraw3", "Canvas", "Engine2D", "0"));
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            // Running base.Dispose in finally means the form is still disposed even if disposing
            // the component container throws.
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            cmdOK = new Button();
            cmdCancel = new Button();
            cbEngine2D = new ComboBox();
            Label1 = new Label();
            SuspendLayout();
            // 
            // cmdOK
            // 
            cmdOK.DialogResult = DialogResult.OK;
            cmdOK.Location = new System.Drawing.Point(12, 55);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new System.Drawing.Size(84, 24);
            cmdOK.TabIndex = 0;
            cmdOK.Text = "OK";
            cmdOK.UseVisualStyleBackColor = true;
            cmdOK.Click += new EventHandler(cmdOK_Click);
            // 
            // cmdCancel
            // 
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.Location = new System.Drawing.Point(141, 55);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(84, 24);
            cmdCancel.TabIndex = 1;
            cmdCancel.Text = "Cancel";
            cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cbEngine2D
            // 
            cbEngine2D.DropDownStyle = ComboBoxStyle.DropDownList;
            cbEngine2D.FormattingEnabled = true;
            cbEngine2D.Location = new System.Drawing.Point(85, 20);
            cbEngine2D.Name = "cbEngine2D";
            cbEngine2D.Size = new System.Drawing.Size(143, 21);
            cbEngine2D.TabIndex = 2;
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Location = new System.Drawing.Point(12, 20);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(63, 13);
            Label1.TabIndex = 3;
            Label1.Text = "2D Engine :";
            // 
            // Engine2DForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(237, 91);
            Controls.Add(Label1);
            Controls.Add(cbEngine2D);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOK);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "Engine2DForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "2D Engine Chooser";
            Load += new EventHandler(Engine2DForm_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
