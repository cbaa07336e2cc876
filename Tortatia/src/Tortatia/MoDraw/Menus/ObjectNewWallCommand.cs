/*
 * Toggle command for adding walls. Each action either ends or begins RoomEditorTool2D's adding
 * mode, and the checked state is read back from that mode, so the menu mark follows the tool
 * rather than a stored flag. The command is enabled only when editing is allowed and the main view
 * is the room view.
 */
namespace Tortatia.MoDraw.Menus
{
    using Globalization = Foundation.Globalization;
    using Main;
    using MoClient;
    using Utils.UI;

    public class ObjectNewWallCommand : MenuCommand
    {
        /// <summary>
        /// Shared instance, so other code can refer to this one command object.
        /// </summary>
        public static readonly ObjectNewWallCommand Instance = new ObjectNewWallCommand();

        public ObjectNewWallCommand()
        {
            this.SetTitle(Globalization.GetText("MoDrawForm.Object.New.Wall"));
            this.SetIcon(MoDrawResources.IconWall);
            this.SetToolTip(Globalization.GetText("MoDrawForm.Object.New.Wall.ToolTip"));
            this.SetEnabled(() => MoClientAccess.CanEditDocument() && CheckEnabled());
            this.SetChecked(CheckChecked);
        }

        protected override void OnAction()
        {
            // Checked comes from CheckChecked, so a checked item means adding mode is active and
            // this action leaves it.
            if (this.Checked)
            {
                RoomEditorTool2D.EndAddingMode();
            }
            else
            {
                RoomEditorTool2D.BeginAddingMode();
            }
            // UpdateUI runs after either branch.
            UpdateUI();
        }

        private static bool CheckChecked()
        {
            return RoomEditorTool2D.Mode == RoomEditorTool2D.ModeEnum.Adding;
        }

        private static bool CheckEnabled()
        {
            return MoDrawMain.Instance.GetView() == MoDrawViewEnum.Room;
        }
    }
}
