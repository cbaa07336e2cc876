/*
 * Assigns an existing configuration, chosen through GroupShelfSelector, to the selected sections
 * of the selected generic system; a null choice leaves the sections unchanged. The assignment is
 * made directly, without EditObjectUndoAction.Do, and the drawing is redrawn in both cases.
 */
namespace Tortatia.MoDraw.Menus
{
    using Globalization = Foundation.Globalization;
    using Main;
    using Products.Shared;
    using Utils.UI;

    public class ObjectSectionUseConfigurationCommand : MenuCommand
    {
        public ObjectSectionUseConfigurationCommand()
        {
            this.SetTitle(Globalization.GetText("MoDrawForm.Object.Section.UseConfiguration"));
            this.SetEnabled(MoClient.MoClientAccess.CanEditDocument);
        }

        protected override void OnAction()
        {
            GenericSystem system = MoDrawMain.Instance.GetCoreSystem<GenericSystem>();
            if (system == null)
            {
                return;
            }

            var groupShelf = GroupShelfSelector.Select(system, true, "Select Configuration",
                "Please select a configuration : ");

            if (groupShelf != null)
            {
                system.SetGroupShelfForSelectedSections(groupShelf);
            }

            MoDrawMain.Instance.Redraw();
        }
    }
}
