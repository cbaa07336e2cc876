/*
 * Menu item that resets the selected carriage's closing side to its default inside an undoable
 * edit, then redraws. It shows as checked when a carriage is selected and its closing side is not
 * custom.
 */
using Tortatia.MoDraw.Main;
using Utils.UI;
using Foundation;

namespace Tortatia.MoDraw.Menus
{
    public class ObjectCarriageClosingSideAutoCommand : MenuCommand
    {
        public ObjectCarriageClosingSideAutoCommand()
        {
            SetTitle(Globalization.GetText("MoDrawForm.Object.Carriage.ClosingSide.Automatic"));
            SetChecked(CheckChecked);
        }

        protected override void OnAction()
        {
            SystemRef system = MoDrawMain.Instance.GetSelectedSystem();

            // With no carriage selected, the action does nothing and no redraw happens.
            var item = ObjectCarriageCommand.GetSelectedCarriage();
            if (item == null)
            {
                return;
            }

            // The reset is wrapped in EditObjectUndoAction.Do with the selected system, so it is
            // recorded like the other object edits.
            EditObjectUndoAction.Do(system, () =>
            {
                item.SFClosedSide.SetDefaultValue();

                return true;
            });

            MoDrawMain.Instance.Redraw();
        }

        private static bool CheckChecked()
        {
            if (ObjectCarriageCommand.GetSelectedCarriage() == null)
            {
                return false;
            }
            return !ObjectCarriageCommand.GetSelectedCarriage().SFClosedSide.Custom;
        }
    }
}
