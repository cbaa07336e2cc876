/*
 * Makes every comment and dimension of the selected system visible through its annotation manager.
 * It then shows all dimensions of the selected door when there is one and redraws once at the end.
 * The item is enabled only with edit rights and a selected system.
 */
namespace Tortatia.MoDraw.Menus
{
    using Globalization = Foundation.Globalization;
    using Main;
    using MoClient;
    using Utils.UI;

    public class ObjectShowAllDimensionsCommand : MenuCommand
    {
        public ObjectShowAllDimensionsCommand()
        {
            this.SetTitle(Globalization.GetText("MoDrawForm.Object.ShowAllDimensions"));
            this.SetEnabled(() => MoClientAccess.CanEditDocument() && CheckEnabled());
        }

        protected override void OnAction()
        {
            // GetSelectedSystem is called twice; this null check guards the second call.
            if (MoDrawMain.Instance.GetSelectedSystem() != null)
            {
                MoDrawMain.Instance.GetSelectedSystem().SystemTortatia.GetAnnotationManager().ShowAllCommentsAndDimensions();
            }

            Door door = MoDrawMain.Instance.GetSelectedDoor();
            // Without a selected door only the system dimensions are shown before Redraw.
            if (door != null)
            {
                door.ShowAllDimensions();
            }

            MoDrawMain.Instance.Redraw();
        }

        private static bool CheckEnabled()
        {
            return MoDrawMain.Instance.GetSelectedSystem() != null;
        }
    }
}
