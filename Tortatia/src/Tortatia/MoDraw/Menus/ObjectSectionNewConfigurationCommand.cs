/*
 * Creates a new shelf configuration for the selected sections. The source is the system's default
 * configuration unless custom ones exist; in that case the user picks one, and cancelling aborts
 * the command. Inside EditObjectUndoAction.Do a new GroupShelf is created from the source and
 * assigned to the selected sections. Afterwards the elevation view is selected and the drawing
 * redrawn.
 */
namespace Tortatia.MoDraw.Menus
{
    using Globalization = Foundation.Globalization;
    using Main;
    using Products.Shared;
    using Utils.UI;

    public class ObjectSectionNewConfigurationCommand : MenuCommand
    {
        public ObjectSectionNewConfigurationCommand()
        {
            this.SetTitle(Globalization.GetText("MoDrawForm.Object.Section.NewConfiguration"));
            this.SetEnabled(MoClient.MoClientAccess.CanEditDocument);
        }

        protected override void OnAction()
        {
            SystemRef systemRef = MoDrawMain.Instance.GetSelectedSystem();
            GenericSystem system = MoDrawMain.Instance.GetCoreSystem<GenericSystem>();
            if (system == null)
            {
                return;
            }

            var source = system.DefaultGroupShelf;
            // With zero custom configurations no dialog is shown and the default is used directly.
            if (system.CustomGroupShelfs.Count > 0)
            {
                const string message = "Please select a configuration to base your new configuration on : ";
                source = GroupShelfSelector.Select(system, true, "Select Configuration", message);
                if (source == null)
                {
                    return;
                }
            }

            EditObjectUndoAction.Do(systemRef, () =>
            {
                GroupShelf targetShelf = system.CreateGroupShelf(source);
                system.SetGroupShelfForSelectedSections(targetShelf);
                return true;
            });
            // The view switch comes only after the undo-wrapped change has run.
            MoDrawMain.Instance.FormMain.SelectElevationView();
            MoDrawMain.Instance.Redraw();
        }
    }
}
