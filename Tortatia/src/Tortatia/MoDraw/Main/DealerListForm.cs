using System.Linq;
using System.Windows.Forms;
using Tortatia.MoClient;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Lists the users (dealers) the signed-in user works with; after OK, Dealer holds the login
    /// of the chosen one, for the commands that act on that dealer's projects.
    /// </summary>
    public class DealerListForm : Form
    {
        /// <summary>
        /// Static, so the value outlives the dialog. Cancel leaves the previous dealer in place.
        /// </summary>
        public static string Dealer;

        private readonly ListView dealersListView;

        public DealerListForm()
        {
            Text = "Dealers";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(640, 480);

            dealersListView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            dealersListView.Columns.Add("User", 180);
            dealersListView.Columns.Add("Name", 180);
            dealersListView.Columns.Add("Dealership", 240);
            // Only active users are listed, sorted by user name. The server is queried when the
            // form is constructed.
            foreach (var user in MoClientProxy.Instance.GetFriendsDescriptions().Where(x => x.Active).OrderBy(x => x.UserName))
            {
                // The login is kept in Tag, so Accept does not depend on the column text.
                dealersListView.Items.Add(new ListViewItem(new[] { user.UserName, user.FullName, user.Dealership }) { Tag = user.UserName });
            }
            dealersListView.DoubleClick += (sender, args) => Accept();

            // OK has no DialogResult, so Accept alone decides whether the dialog closes.
            var ok = new Button { Text = "OK", AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            ok.Click += (sender, args) => Accept();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(dealersListView);
            Controls.Add(buttons);
            CancelButton = cancel;
        }

        private void Accept()
        {
            // With no selection the dialog stays open and Dealer is unchanged.
            if (dealersListView.SelectedItems.Count == 0)
            {
                return;
            }
            Dealer = (string)dealersListView.SelectedItems[0].Tag;
            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }
    }
}
