/*
 * Deletes every selected row of the selected generic system, then reinitialises the system and its
 * zone, all inside EditObjectUndoAction.Do, and redraws. With no rows selected the loop removes
 * nothing, but the system is still reinitialised.
 */
namespace Tortatia.MoDraw.Menus
{
    using Globalization = Foundation.Globalization;
    using Main;
    using MoClient;
    using Products.Shared;
    using Utils.UI;

    public class ObjectRowDeleteCommand : MenuCommand
    {
        public ObjectRowDeleteCommand()
        {
            this.SetTitle(Globalization.GetText("MoDrawForm.Object.Row.Delete"));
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

            EditObjectUndoAction.Do(systemRef, () =>
            {
                GenericSystemRows systemRows = system.ManagerRows;
                foreach (Row row in systemRows.GetSelectedRows())
                {
                    systemRows.Rows.Remove(row);
                }

                // Initialize and InitializeZone run once after all removals, not once per removed
                // row.
                system.Initialize();
                system.InitializeZone();
                return true;
            });

            MoDrawMain.Instance.Redraw();
        }
    }
}
