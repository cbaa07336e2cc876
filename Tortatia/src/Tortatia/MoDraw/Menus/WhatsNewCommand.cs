/*
 * Shows the MoDraw news through MoDrawMain.ShowMoDrawNewsDirect. The title and tooltip go through
 * Globalization.GetText, while the icon text is passed as a plain string.
 */
using Utils.UI;
using Tortatia.MoDraw.Main;
using Globalization = Foundation.Globalization;

namespace Tortatia.MoDraw.Menus
{
    public class WhatsNewCommand : MenuCommand
    {
        public WhatsNewCommand()
        {
            SetTitle(Globalization.GetText("What's New"));
            SetIcon(MoDrawResources.newspaper);
            SetIconText("What's New");
            SetToolTip(Globalization.GetText("What's New"));
        }

        protected override void OnAction()
        {
            MoDrawMain.Instance.ShowMoDrawNewsDirect();
        }

    }
}
