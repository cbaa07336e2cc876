/*
 * Toggle command for the editor panel. A shared instance uses Checked to track whether the main
 * form's editor is shown. Each action flips that state and shows or hides the editor to match.
 */
using Foundation;
using Utils.UI;
using System.Windows.Forms;
using MenuCommand = global::Utils.UI.MenuCommand;

namespace Tortatia.MoDraw.Main
{
    public class ToolSystemEditor : MenuCommand
    {
        public static readonly ToolSystemEditor Instance = new ToolSystemEditor();

        public ToolSystemEditor()
            : base()
        {
            SetTitle(Globalization.GetText("MoDrawForm.Tools.Editor"));
            SetIconText("Editor");
            SetIcon(MoDrawResources.Icons_16x16_SideBarDocument);
            SetToolTip(Globalization.GetText("MoDrawForm.Tools.Editor.ToolTip"));
        }

        protected override void OnAction()
        {
            // Checked changes only after ShowEditor or HideEditor returns. If the form call
            // throws, the toggle state stays as it was.
            if (!Checked)
            {
                MoDrawMain.Instance.FormMain.ShowEditor();
                Checked = true;
                Checked = true;
            }
            else
            {
                MoDrawMain.Instance.FormMain.HideEditor();
                Checked = false;
                Checked = false;
            }
        }
    }
}
