/*
 * Menu command that opens a quote window for the open project. Its texts pass literal English
 * strings through Globalization.GetText.
 */
using Tortatia.MoMoney2;
using Utils.UI;
using Globalization = Foundation.Globalization;

namespace Tortatia.MoDraw.Menus
{
    public class ToolVerifyQuoteCommand : MenuCommand
    {
        public ToolVerifyQuoteCommand()
        {
            SetTitle(Globalization.GetText("Verify Quote ..."));
            SetIcon(MoDrawResources.quote);
            SetIconText(Globalization.GetText("Verify Quote"));
            SetToolTip(Globalization.GetText("Verify Quote"));
        }

        protected override void OnAction()
        {
            // A new QuoteViewModel is built on each click from the project open at that moment.
            Foundation.Windows.UIService.OpenWindow(new QuoteViewModel(Main.MoDrawMain.Instance.Project));
        }
    }
}
