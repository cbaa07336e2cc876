/*
 * Mirror of the move-left command. If the selected core system implements IRows, MoveRight is
 * called inside EditObjectUndoAction.Do for the selected SystemRef, followed by a redraw.
 */
namespace Tortatia.MoDraw.Menus
{
    using Globalization = Foundation.Globalization;
    using Main;
    using MoClient;
    using Products.Shared;
    using Utils.UI;

    public class ObjectRowMoveRightCommand : MenuCommand
    {
        public ObjectRowMoveRightCommand()
        {
            this.SetTitle(Globalization.GetText("MoDrawForm.Object.Row.MoveRight"));
            this.SetIcon(MoDrawResources.Right);
            this.SetToolTip(Globalization.GetText("MoDrawForm.Object.Row.MoveRight.ToolTip"));
            this.SetEnabled(MoClientAccess.CanEditDocument);
        }

        protected override void OnAction()
        {
            SystemRef systemRef = MoDrawMain.Instance.GetSelectedSystem();
            CoreSystem system = MoDrawMain.Instance.GetCoreSystem<CoreSystem>();
            // A null system, or one without rows, fails the pattern and makes the command return
            // early.
            if (!(system is IRows rows))
            {
                return;
            }

            EditObjectUndoAction.Do(systemRef, () =>
            {
                rows.MoveRight();
                return true;
            });

            MoDrawMain.Instance.Redraw();
        }
    }
}
