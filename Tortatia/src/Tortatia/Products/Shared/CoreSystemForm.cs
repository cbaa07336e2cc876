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
            // The form opens large enough to show the content whole, within the screen; a page
            // taller than that scrolls.
            var size = GetPreferredSize(content);
            var screen = Screen.PrimaryScreen.WorkingArea;
            ClientSize = new Size(
                Math.Min(Math.Max(size.Width, 400), screen.Width * 9 / 10),
                Math.Min(Math.Max(size.Height, 300) + buttons.Height, screen.Height * 9 / 10));

            Controls.Add(content);
            Controls.Add(buttons);
            AcceptButton = cmdOk;
            CancelButton = cmdCancel;
            GlobalizationUI.Translate(this);
        }

        /// <summary>
        /// A notebook reports no size of its own: it takes the size of its largest page.
        /// </summary>
        private static Size GetPreferredSize(Control content)
        {
            var size = content.PreferredSize;
            if (content is TabControl tabs)
            {
                foreach (TabPage page in tabs.TabPages)
                {
                    page.AutoScroll = true;
                    var pageSize = page.Controls.Count > 0 ? page.Controls[0].PreferredSize : page.PreferredSize;
                    size = new Size(Math.Max(size.Width, pageSize.Width + 16), Math.Max(size.Height, pageSize.Height + tabs.ItemSize.Height + 16));
                }
            }

            return size;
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
