/*
 * Help entry that asks MoDrawMain to show the protected documentation at the "/external/" path,
 * with a question-mark icon and a localized title and tooltip.
 */
using Tortatia.MoDraw.Main;
using Utils.UI;
using Foundation;

namespace Tortatia.MoDraw.Menus
{
    public class HelpDocumentationCommand : MenuCommand
    {
        public HelpDocumentationCommand()
        {
            SetTitle(Globalization.GetText("MoDrawForm.Help.Documentation"));
            SetIcon(MoDrawResources.question);
            SetToolTip(Globalization.GetText("MoDrawForm.Help.Documentation.ToolTip"));
        }

        protected override void OnAction()
        {
            MoDrawMain.Instance.ShowProtectedDocumentation("/external/");
        }
    }
}
