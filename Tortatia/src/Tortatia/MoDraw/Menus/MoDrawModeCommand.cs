/*
 * Toolbar item, visible only to administrators, that shows the current role from QuoteProcess in
 * its colors and lets the user change it. A user for whom IsReallyDeveloper is true gets a dialog
 * listing every available role; anyone else toggles between Amd and Isc. After each click the
 * label is redrawn and the main form is updated.
 */
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Utils.UI;
using Foundation;
using Foundation.Windows;
using Tortatia.MoDraw.Views.Shared;

namespace Tortatia.MoDraw.Menus
{
    public class MoDrawModeCommand : MenuCommand
    {
        public MoDrawModeCommand()
        {
            SetTitle(Globalization.GetText("MoDraw Mode"));
            SetIconText("MoDraw Mode");
            SetToolTip(Globalization.GetText("MoDraw Mode"));
            SetVisible(CheckVisible);

            Update();
        }

        protected override void OnAction()
        {
            if (MoClientAccess.IsReallyDeveloper())
            {
                SelectNew();
            }
            else
            {
                SelectOld();
            }

            Update();

            MoDrawMain.Instance.FormMain.UpdateForm();
        }

        /// <summary>
        /// Amd switches to Isc, and any other role, including Isc, switches to Amd.
        /// </summary>
        private static void SelectOld()
        {
            if (MoClientAccess.Role == QuoteProcess.RoleEnum.Amd)
            {
                MoClientAccess.SetRole(QuoteProcess.RoleEnum.Isc);
            }
            else
            {
                MoClientAccess.SetRole(QuoteProcess.RoleEnum.Amd);
            }
        }

        private static void SelectNew()
        {
            var viewModel = new SelectChoiceViewModel<QuoteProcess.RoleEnum>
            {
                Title = "Role",
                Message = "Please select a role : ",
                SelectedValue = MoClientAccess.Role
            };

            // The dialog starts on the current role, and the role changes only if OpenWindow
            // returns true.
            foreach (var availableRole in QuoteProcess.GetAvailable())
            {
                viewModel.AddItem(availableRole.Role, availableRole.Description);
            }

            if (UIService.OpenWindow(viewModel))
            {
                MoClientAccess.SetRole(viewModel.SelectedValue);
            }
        }

        private static bool CheckVisible()
        {
            return MoClientAccess.IsAdministrator;
        }

        /// <summary>
        /// Puts the role's description on every title and applies its foreground and background
        /// colors; called at construction and after each action.
        /// </summary>
        private void Update()
        {
            var detail = QuoteProcess.GetRoleDetail(MoClientAccess.Role);

            SetTitleAll(detail.Description);
            SetForeColor(detail.ForeColor);
            SetBackgroundColor(detail.BackColor);
        }
    }
}
