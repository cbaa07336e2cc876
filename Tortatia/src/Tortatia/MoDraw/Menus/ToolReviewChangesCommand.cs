/*
 * Menu command that shows the differences in the open project in a diff window. Its title, icon,
 * icon text and tooltip are all set in the constructor, and the texts come from localized keys.
 */
using System.Windows.Forms;
using Foundation;
using Foundation.Canvas;
using Tortatia.MoDraw.Main;
using Utils.UI;

namespace Tortatia.MoDraw.Menus
{
    public class ToolReviewChangesCommand : MenuCommand
    {
        public ToolReviewChangesCommand()
        {
            SetTitle(Globalization.GetText("MoDrawForm.Tools.ReviewChanges"));
            SetIcon(MoDrawResources.compare);
            SetIconText(Globalization.GetText("MoDrawForm.Tools.ReviewChanges.IconText"));
            SetToolTip(Globalization.GetText("MoDrawForm.Tools.ReviewChanges.ToolTip"));
        }

        protected override void OnAction()
        {
            Project composition = MoDrawMain.Instance.Project;
            // GetDiff runs on whichever project is open when the item is clicked, and the window
            // title comes from a localized key.
            DiffForm.ShowDiff(Globalization.GetText("Diff.Title.Generated"), composition.GetDiff());
        }
    }
}
