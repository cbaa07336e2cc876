/*
 * Shows the project's quote stage as a colored toolbar item. Clicking it refreshes the lead
 * information and then redraws the label from QuoteProcess's status detail for the current
 * StageName.
 */
using System.Drawing;
using Tortatia.MoDraw.Main;
using Utils.UI;

namespace Tortatia.MoDraw.Menus
{
    public class FileStatusCommand : MenuCommand
    {
        public FileStatusCommand()
        {
            SetTitle("Status");
            SetIconText("Status");
            SetToolTip("Status");

            UpdateUI();
        }

        protected override void OnAction()
        {
            IMoDrawMain main = MoDrawMain.Instance;
            
            main.Project.UpdateLeadInfo();

            UpdateUI();
        }

        public override void UpdateUI()
        {
            QuoteProcess.StatusDetail detail = QuoteProcess.GetStatusDetail(MoDrawMain.Instance.Project.StageName);
            // When no detail exists for the stage, the item shows "???" in black on a transparent
            // background.
            string name = detail?.Description ?? "???";

            SetTitleAll(name);
            SetForeColor(detail?.ForeColor ?? Color.Black);
            SetBackgroundColor(detail?.BackColor ?? Color.Transparent);
        }
    }
}
