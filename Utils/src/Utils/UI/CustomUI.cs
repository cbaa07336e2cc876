using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Foundation;

namespace Utils.UI
{
    /// <summary>
    /// Base user control whose visible text is passed through GlobalizationUI.Translate once the
    /// designer setup has created the child controls.
    /// </summary>
    public class CustomUI: UserControl
    {
        private IContainer components;

        public CustomUI()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Translate runs on load because the controls of derived classes and their texts only
            // exist once their constructors have finished.
            GlobalizationUI.Translate(this);
            base.OnLoad(e);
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
            this.Name = "CustomUI";
            this.Size = new System.Drawing.Size(312, 24);
        }
        #endregion
    }
}
