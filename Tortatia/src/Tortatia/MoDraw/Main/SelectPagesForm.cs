using System.Windows.Forms;
using Tortatia.Products.Shared;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Lets the user tick the pages to print: for each room its plan, rails and floor pages, and
    /// for each system its front, elevation and isometric pages, then the project pictures. Each
    /// page node holds its GenericPage in Tag.
    /// </summary>
    public class SelectPagesForm : Form
    {
        /// <summary>
        /// Public so the caller can walk the nodes and collect the checked pages from their Tag.
        /// </summary>
        public readonly TreeView tvViews;

        public SelectPagesForm()
        {
            Text = "Pages";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(420, 520);

            tvViews = new TreeView { Dock = DockStyle.Fill, CheckBoxes = true };
            tvViews.AfterCheck += (sender, args) =>
            {
                // Checks set from code arrive as Unknown, including those made by the loop below,
                // so only a user click reaches its direct children.
                if (args.Action == TreeViewAction.Unknown) return;
                // Children take the parent's new state.
                foreach (TreeNode child in args.Node.Nodes) child.Checked = args.Node.Checked;
            };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(tvViews);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public void Initialize()
        {
            Project project = MoDrawMain.Instance.Project;
            tvViews.Nodes.Clear();
            foreach (Room room in project.Rooms)
            {
                TreeNode roomNode = tvViews.Nodes.Add(room.RoomName(project));
                // Only the general plan and the elevation pages start ticked.
                AddPage(roomNode, new GeneralPage(room), true);
                AddPage(roomNode, new RailsPage(room), false);
                AddPage(roomNode, new WoodFloorPage(room), false);
                foreach (SystemRef systemRef in room.Systems)
                {
                    TreeNode systemNode = roomNode.Nodes.Add(systemRef.GetName());
                    AddPage(systemNode, new FrontPage(systemRef), false);
                    BaseSystem system = systemRef.GetCoreSystem<BaseSystem>();
                    // A system whose core is not a BaseSystem keeps just its front page, with no
                    // elevation or iso pages.
                    if (system == null) continue;
                    foreach (ElevationContext context in system.GetElevationUtility().Contexts)
                    {
                        AddPage(systemNode, new ElevationPage(systemRef, context), true);
                        AddPage(systemNode, new IsoPage(systemRef, context), false);
                    }
                }
            }
            // The Pictures node appears only when the project has contents.
            if (project.Contents.Count > 0)
            {
                TreeNode picturesNode = tvViews.Nodes.Add("Pictures");
                foreach (ProjectContent content in project.Contents)
                {
                    AddPage(picturesNode, new PicturePage(content), false);
                }
            }
            tvViews.ExpandAll();
        }

        private static void AddPage(TreeNode parent, GenericPage page, bool isChecked)
        {
            // Room, system and Pictures nodes carry no Tag; only page nodes do.
            parent.Nodes.Add(new TreeNode(page.GetName()) { Tag = page, Checked = isChecked });
        }
    }
}
