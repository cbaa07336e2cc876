/*
 * Adds one carriage to the selected row of the selected generic system, using a clone of the row's
 * first carriage as a template. The add runs inside EditObjectUndoAction.Do, and the clone is
 * initialised and configured only after the row has actually accepted it. The canvas is redrawn
 * afterwards.
 */
namespace Tortatia.MoDraw.Menus
{
    using System.Linq;
    using Foundation.Canvas;
    using Globalization = Foundation.Globalization;
    using Main;
    using MoClient;
    using Products.Shared;
    using Utils.UI;

    public class ObjectRowAddCarriageCommand : MenuCommand
    {
        public ObjectRowAddCarriageCommand()
        {
            this.SetTitle(Globalization.GetText("MoDrawForm.Object.Row.AddCarriage"));
            this.SetEnabled(MoClientAccess.CanEditDocument);
        }

        protected override void OnAction()
        {
            SystemRef systemRef = MoDrawMain.Instance.GetSelectedSystem();
            GenericSystem system = MoDrawMain.Instance.GetCoreSystem<GenericSystem>();
            if (system == null)
            {
                return;
            }

            Row row = system.ManagerRows.GetSelectedRow();
            if (row == null)
            {
                return;
            }

            // The first carriage serves as the template, so a row with no carriages cannot get one
            // from this command.
            Carriage carriageType = row.Carriages.FirstOrDefault();
            if (carriageType == null)
            {
                return;
            }

            Carriage carriage = carriageType.Clone();
            EditObjectUndoAction.Do(systemRef, () =>
            {
                row.Add(carriage);

                // Row.Add may decline the carriage, so membership is checked instead of assuming
                // success; on refusal an error is shown and false is returned to Do.
                if (row.Carriages.Contains(carriage) == false)
                {
                    Foundation.Windows.UIService.ShowError("Unable to add a carriage to this row.", "Error");
                    return false;
                }

                // Length setup and configuration happen only once the carriage is in the row.
                carriage.InitCarriageLength();
                carriage.Configure();
                return true;
            });
            CanvasEnvironment.Redraw(false);
        }
    }
}
