using System.Windows.Forms;
using Tortatia.MoClient;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Lists the system templates of the signed-in user; after OK, Template is the chosen name
    /// (null when none was chosen).
    /// </summary>
    public class TemplateListForm : Form
    {
        private readonly ListBox templatesListBox;

        public TemplateListForm()
        {
            Text = "Templates";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(400, 480);

            templatesListBox = new ListBox { Dock = DockStyle.Fill };
            // Templates are fetched once, when the form is built; later changes do not appear
            // until a new form is created.
            templatesListBox.Items.AddRange(MoClientProxy.Instance.GetTemplates());
            templatesListBox.DoubleClick += (sender, args) =>
            {
                // Closes only when an item is selected.
                if (Template != null) DialogResult = DialogResult.OK;
            };

            // OK closes even without a selection; Template is then null.
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(templatesListBox);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string Template => templatesListBox.SelectedItem as string;
    }
}
