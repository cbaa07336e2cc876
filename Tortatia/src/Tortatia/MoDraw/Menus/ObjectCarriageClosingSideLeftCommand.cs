/*
 * Menu item that sets the selected carriage's closing side to a custom Left value inside an
 * undoable edit, then redraws. With no carriage selected, it does nothing.
 */
using Tortatia.MoDraw.Main;
using Tortatia.Products.Shared;
using Utils.UI;
using Foundation;

namespace Tortatia.MoDraw.Menus
{
    public class ObjectCarriageClosingSideLeftCommand : MenuCommand
    {
        public ObjectCarriageClosingSideLeftCommand()
        {
            SetTitle(Globalization.GetText("MoDrawForm.Object.Carriage.ClosingSide.Left"));
            SetChecked(CheckChecked);
        }

        protected override void OnAction()
        {
            SystemRef system = MoDrawMain.Instance.GetSelectedSystem();

            var item = ObjectCarriageCommand.GetSelectedCarriage();
            if (item == null)
            {
                return;
            }

            EditObjectUndoAction.Do(system, () =>
            {
                item.SFClosedSide.SetCustomValue(ClosingSide.Side.Left);

                return true;
            });

            MoDrawMain.Instance.Redraw();
        }

        /// <summary>
        /// Checked only when a carriage is selected, its closing side is custom, and that custom
        /// value is Left. Because the Custom test comes first, a non-custom closing side leaves it
        /// unchecked even if Value is Left.
        /// </summary>
        private static bool CheckChecked()
        {
            if (ObjectCarriageCommand.GetSelectedCarriage() == null)
            {
                return false;
            }
            if (!ObjectCarriageCommand.GetSelectedCarriage().SFClosedSide.Custom)
            {
                return false;
            }
            return ObjectCarriageCommand.GetSelectedCarriage().SFClosedSide.Value == ClosingSide.Side.Left;
        }
    }
}
