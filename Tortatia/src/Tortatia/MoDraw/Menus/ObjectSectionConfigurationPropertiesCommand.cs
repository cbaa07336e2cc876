/*
 * Edits the shelf group of the first selected section of the selected generic system. The edit
 * runs inside EditObjectUndoAction.Do. With no selected section or a cancelled Edit it returns
 * false; a confirmed edit calls Project.InitializeSystems before returning true. The canvas is
 * redrawn either way.
 */
namespace Tortatia.MoDraw.Menus
{
    using Globalization = Foundation.Globalization;
    using Main;
    using Products.Shared;
    using System.Linq;
    using Utils.UI;

    public class ObjectSectionConfigurationPropertiesCommand : MenuCommand
    {
        public ObjectSectionConfigurationPropertiesCommand()
        {
            this.SetTitle(Globalization.GetText("Shelves Configuration Properties ..."));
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

            EditObjectUndoAction.Do(systemRef, () =>
            {
                // Only the first selected section is edited, even when several are selected.
                Section section = system.ManagerRows.GetSelectedSections().FirstOrDefault();
                if (section == null)
                {
                    return false;
                }

                if (!section.GetGroupShelf().Edit())
                {
                    return false;
                }

                MoDrawMain.Instance.Project.InitializeSystems();
                return true;
            });

            Foundation.Canvas.CanvasEnvironment.Redraw(false);
        }
    }
}
