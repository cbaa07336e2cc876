/*
 * Deletes projects picked in a multi-select list. A Yes/No message naming every picked project
 * comes first, and only a Yes reaches the proxy's DeleteProjects.
 */
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;

namespace Tortatia.MoDraw.Menus
{
    public class FileDeleteCommand : Utils.UI.MenuCommand
    {
        public FileDeleteCommand()
        {
            SetTitle(Foundation.Globalization.GetText("MoDrawForm.File.Delete"));
            SetEnabled(MoClientAccess.CanEditDocument);
        }

        protected override void OnAction()
        {
            MultiProjectListForm m = new MultiProjectListForm();
            StringBuilder list = new StringBuilder();
            if (m.ShowDialog() != DialogResult.OK)
                return;

            foreach (string p in m.Projects)
            {
                // A CR-LF goes before each name, so the names follow the message text one per
                // line. For picks A and B the list is CR-LF, A, CR-LF, B.
                list.Append("\r\n");
                list.Append(p);
            }

            if (MessageBox.Show(string.Format(Foundation.Globalization.GetText("Message.DeleteThoseProjectsYesNo.Format"), list),"MoDraw",MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                return;

            // Switches to the default user before the proxy call, once the user has confirmed.
            MoDrawMain.Instance.SetDefaultUser();
            MoClientProxy.Instance.DeleteProjects(m.Projects.ToArray());
        }
    }
}
