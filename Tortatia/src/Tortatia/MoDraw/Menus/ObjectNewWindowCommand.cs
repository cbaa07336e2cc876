/*
 * Creates a new window object. The property dialog is shown for a fresh Window, and the object is
 * added to the drawing only when the dialog closes with OK. The command is enabled only in the
 * room view with edit rights.
 */
namespace Tortatia.MoDraw.Menus
{
    using Globalization = Foundation.Globalization;
    using Main;
    using Utils.UI;

    public class ObjectNewWindowCommand : MenuCommand
    {
        public ObjectNewWindowCommand()
        {
            SetTitle(Globalization.GetText("MoDrawForm.Object.New.Window"));
            SetIcon(MoDrawResources.Window);
            SetToolTip(Globalization.GetText("MoDrawForm.Object.New.Window.ToolTip"));
            SetEnabled(() => MoClient.MoClientAccess.CanEditDocument() && CheckEnabled());
        }

        protected override void OnAction()
        {
            var window = new Window();
            if (window.ShowProperties() == System.Windows.Forms.DialogResult.OK)
            {
                MoDrawMain.Instance.AddObject(window);
            }

            // Redraw runs on both outcomes, including a cancelled dialog.
            MoDrawMain.Instance.Redraw();
        }

        private static bool CheckEnabled()
        {
            return MoDrawMain.Instance.GetView() == MoDrawViewEnum.Room;
        }
    }
}
