using System;
using System.Drawing;
using System.Windows.Forms;
using Foundation;
using Tortatia.MoClient;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// Dialog that hosts a system's properties control above OK and Cancel. The control edits a
    /// clone; OK hands the clone back through Accept, Cancel leaves the system as it was. OK is
    /// enabled only while the document can be edited.
    /// </summary>
    public class CoreSystemForm : Form
    {
        private readonly Button cmdOk;
        private readonly Button cmdCancel;

        public CoreSystemForm(string title, Control content, bool resizable)
        {
            Text = title;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = resizable ? FormBorderStyle.Sizable : FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = resizable;
            ShowInTaskbar = false;

            cmdOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Size = new Size(88, 24) };
            cmdCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Size = new Size(88, 24) };
            cmdOk.Enabled = MoClientAccess.CanEditDocument();

            var buttons = new FlowLayoutPanel
            {
                Dock = DockStyle.Bottom,
                FlowDirection = FlowDirection.RightToLeft,
                Height = 34
            };
            buttons.Controls.Add(cmdCancel);
            buttons.Controls.Add(cmdOk);

            content.Dock = DockStyle.Fill;
            // The content is sized first so the form opens large enough to show it whole.
            var size = content.PreferredSize;
            ClientSize = new Size(Math.Max(size.Width, 400), Math.Max(size.Height, 300) + buttons.Height);

            Controls.Add(content);
            Controls.Add(buttons);
            AcceptButton = cmdOk;
            CancelButton = cmdCancel;
            GlobalizationUI.Translate(this);
        }

        public static DialogResult Show(CoreSystemControl control)
        {
            return Show(control, false);
        }

        /// <summary>
        /// The control is built before Initialize so that Initialize can fill what it created.
        /// Accept runs only on OK.
        /// </summary>
        public static DialogResult Show(CoreSystemControl control, bool resizable)
        {
            Control content = control.CreateWinFormsControl();
            control.Initialize();
            DialogResult result = ShowDialog(control.Title ?? "", content, resizable);
            if (result == DialogResult.OK)
            {
                control.Accept();
            }

            return result;
        }

        public static DialogResult ShowDialog(string title, Control content, bool resizable)
        {
            using (var form = new CoreSystemForm(title, content, resizable))
            {
                return form.ShowDialog();
            }
        }
    }
}
