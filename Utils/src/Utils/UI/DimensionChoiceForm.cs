/*
 * Defines a fixed dialog with a drop-down list and OK and Cancel buttons. The buttons carry
 * DialogResult values, so ShowDialog closes and returns OK or Cancel without any handler code. The
 * caller fills cbDimensions before showing the form and reads the choice afterwards. The texts are
 * translated after InitializeComponent has created the controls.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Utils.UI
{
    public class DimensionChoiceForm : Form
    {
        private IContainer components;

        /// <summary>
        /// Translation needs the controls and their texts, so it runs only after
        /// InitializeComponent.
        /// </summary>
        public DimensionChoiceForm()
        {
            InitializeComponent();
            Foundation.GlobalizationUI.Translate(this);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOk = new System.Windows.Forms.Button();
            this.Label1 = new System.Windows.Forms.Label();
            this.cbDimensions = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            //
            // cmdCancel
            //
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(128, 64);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(80, 24);
            this.cmdCancel.TabIndex = 13;
            this.cmdCancel.Text = "Cancel";
            //
            // cmdOk
            //
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOk.Location = new System.Drawing.Point(24, 64);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(80, 24);
            this.cmdOk.TabIndex = 12;
            this.cmdOk.Text = "OK";
            //
            // Label1
            //
            this.Label1.Location = new System.Drawing.Point(16, 24);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(72, 16);
            this.Label1.TabIndex = 11;
            this.Label1.Text = "Dimension :";
            //
            // cbDimensions
            //
            this.cbDimensions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDimensions.Location = new System.Drawing.Point(88, 24);
            this.cbDimensions.Name = "cbDimensions";
            this.cbDimensions.Size = new System.Drawing.Size(128, 21);
            this.cbDimensions.TabIndex = 14;
            //
            // DimensionChoiceForm
            //
            this.ClientSize = new System.Drawing.Size(234, 98);
            this.Controls.Add(this.cbDimensions);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.Label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DimensionChoiceForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dimension";
            this.ResumeLayout(false);
        }
        /// <summary>
        /// DropDownList style limits input to the listed items, and the field is internal so
        /// callers in the assembly can fill and read it.
        /// </summary>
        internal System.Windows.Forms.ComboBox cbDimensions;
        public System.Windows.Forms.Button cmdCancel;
        public System.Windows.Forms.Button cmdOk;
        public System.Windows.Forms.Label Label1;
        #endregion
    }
}
