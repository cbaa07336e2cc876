using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tortatia.Products;

namespace Tortatia.MoDraw.Main
{
    partial class MoDrawForm
    {
        internal MenuStrip MoDrawMenuStrip;
        internal SystemsUI uiSystems;
        internal ToolStrip MoDrawToolStrip;
        internal MoDrawStatus MoDrawStatusStrip;
        public MoDrawView moDrawView;
        internal SplitContainer hsplitContainer;

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MoDrawForm));
            this.MoDrawMenuStrip = new System.Windows.Forms.MenuStrip();
            this.MoDrawToolStrip = new System.Windows.Forms.ToolStrip();
            this.hsplitContainer = new System.Windows.Forms.SplitContainer();
            this.moDrawView = new MoDrawView();
            this.uiSystems = new SystemsUI();
            this.MoDrawStatusStrip = new MoDrawStatus();
            this.hsplitContainer.Panel1.SuspendLayout();
            this.hsplitContainer.Panel2.SuspendLayout();
            this.hsplitContainer.SuspendLayout();
            this.SuspendLayout();
            this.MoDrawMenuStrip.Location = new Point(0, 0);
            this.MoDrawMenuStrip.Name = "MoDrawMenuStrip";
            this.MoDrawMenuStrip.Size = new Size(654, 24);
            this.MoDrawMenuStrip.TabIndex = 5;
            this.MoDrawMenuStrip.Text = "MenuStrip1";
            this.MoDrawToolStrip.Location = new Point(0, 24);
            this.MoDrawToolStrip.Name = "MoDrawToolStrip";
            this.MoDrawToolStrip.Size = new Size(654, 25);
            this.MoDrawToolStrip.TabIndex = 6;
            this.MoDrawToolStrip.Text = "ToolStrip1";
            this.hsplitContainer.Dock = DockStyle.Fill;
            this.hsplitContainer.Location = new Point(0, 49);
            this.hsplitContainer.Name = "hsplitContainer";
            this.hsplitContainer.Panel1.Controls.Add(this.moDrawView);
            this.hsplitContainer.Panel1MinSize = 0;
            this.hsplitContainer.Panel2.Controls.Add(this.uiSystems);
            this.hsplitContainer.Panel2MinSize = 0;
            this.hsplitContainer.Size = new Size(654, 418);
            this.hsplitContainer.SplitterDistance = 478;
            this.hsplitContainer.TabIndex = 10;
            this.moDrawView.Dock = DockStyle.Fill;
            this.moDrawView.Location = new Point(0, 0);
            this.moDrawView.Name = "moDrawView";
            this.moDrawView.Size = new Size(478, 304);
            this.moDrawView.TabIndex = 0;
            this.uiSystems.Dock = DockStyle.Fill;
            this.uiSystems.Location = new Point(0, 0);
            this.uiSystems.Name = "uiSystems";
            this.uiSystems.Padding = new Padding(3);
            this.uiSystems.Size = new Size(172, 418);
            this.uiSystems.TabIndex = 0;
            MoDrawStatusStrip.Dock = DockStyle.Bottom;
            MoDrawStatusStrip.Location = new Point(0, 467);
            MoDrawStatusStrip.Name = "MoDrawStatusStrip";
            MoDrawStatusStrip.Size = new Size(654, 28);
            MoDrawStatusStrip.TabIndex = 11;
            this.ClientSize = new Size(654, 495);
            this.Controls.Add(this.hsplitContainer);
            this.Controls.Add(MoDrawStatusStrip);
            this.Controls.Add(this.MoDrawToolStrip);
            this.Controls.Add(this.MoDrawMenuStrip);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MainMenuStrip = this.MoDrawMenuStrip;
            this.Name = "MoDrawForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "MoDraw 3.x";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new FormClosingEventHandler(this.MoDrawFormFormClosing);
            this.hsplitContainer.Panel1.ResumeLayout(false);
            this.hsplitContainer.Panel2.ResumeLayout(false);
            this.hsplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        void IMoDrawForm.Close()
        {
            this.Close();
        }

        DialogResult IMoDrawForm.ShowDialog()
        {
            return this.ShowDialog();
        }
    }
}
