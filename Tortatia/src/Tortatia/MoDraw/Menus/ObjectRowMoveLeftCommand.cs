/*
 * Moves the selected row one step left. The selected core system must implement IRows, otherwise
 * the command does nothing. The move runs inside EditObjectUndoAction.Do against the selected
 * SystemRef, and the drawing is redrawn afterwards.
 */
namespace Tortatia.MoDraw.Menus
{
    using Globalization = Foundation.Globalization;
    using Main;
    using MoClient;
    using Products.Shared;
    using Utils.UI;

    public class ObjectRowMoveLeftCommand : MenuCommand
    {
        public ObjectRowMoveLeftCommand()
        {
            this.SetTitle(Globalization.GetText("MoDrawForm.Object.Row.MoveLeft"));
            this.SetIcon(MoDrawResources.Left);
            this.SetToolTip(Globalization.GetText("MoDrawForm.Object.Row.MoveLeft.ToolTip"));
            this.SetEnabled(MoClientAccess.CanEditDocument);
        }

        protected override void OnAction()
        {
            SystemRef systemRef = MoDrawMain.Instance.GetSelectedSystem();
            CoreSystem system = MoDrawMain.Instance.GetCoreSystem<CoreSystem>();
            // The pattern match also rejects null, since a null reference never matches IRows.
            if (!(system is IRows rows))
            {
                return;
            }

            EditObjectUndoAction.Do(systemRef, () =>
            {
                rows.MoveLeft();
                return true;
            });

            MoDrawMain.Instance.Redraw();
        }
    }
}
