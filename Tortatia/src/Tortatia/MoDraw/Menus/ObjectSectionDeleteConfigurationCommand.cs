/*
 * Lets the user pick one of the system's configurations through GroupShelfSelector and removes it
 * from the selected sections of the selected generic system. A cancelled selection removes
 * nothing, but the redraw still runs.
 */
namespace Tortatia.MoDraw.Menus
{
    using Globalization = Foundation.Globalization;
    using Main;
    using Products.Shared;
    using Utils.UI;

    public class ObjectSectionDeleteConfigurationCommand : MenuCommand
    {
        public ObjectSectionDeleteConfigurationCommand()
        {
            this.SetTitle(Globalization.GetText("MoDrawForm.Object.Section.DeleteConfiguration"));
            this.SetEnabled(MoClient.MoClientAccess.CanEditDocument);
        }

        protected override void OnAction()
        {
            GenericSystem system = MoDrawMain.Instance.GetCoreSystem<GenericSystem>();
            if (system == null)
            {
                return;
            }

            // The removal is applied directly rather than through EditObjectUndoAction.Do.
            var groupShelf = GroupShelfSelector.Select(system, false, "Select Configuration",
                "Please select a configuration : ");

            if (groupShelf != null)
            {
                system.RemoveGroupShelfForSelectedSections(groupShelf);
            }

            MoDrawMain.Instance.Redraw();
        }
    }
}
