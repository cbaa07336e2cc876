/*
 * Adds rows to the selected generic system and rebuilds it. AddRows, Initialize and InitializeZone
 * run in that order inside EditObjectUndoAction.Do, then the drawing is redrawn. The item is
 * enabled only with edit rights and a system reporting the SHOW_ROW_ADDNEW feature.
 */
namespace Tortatia.MoDraw.Menus
{
    using Globalization = Foundation.Globalization;
    using Main;
    using MoClient;
    using Products.Shared;
    using Utils.UI;

    public class ObjectRowAddNewCommand : MenuCommand
    {
        public ObjectRowAddNewCommand()
        {
            this.SetTitle(Globalization.GetText("MoDrawForm.Object.Row.AddNew"));
            this.SetEnabled(() => MoClientAccess.CanEditDocument() && CheckEnabled());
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
                system.AddRows();
                system.Initialize();
                system.InitializeZone();
                // The lambda always returns true, so the edit is reported as done whenever a
                // system exists.
                return true;
            });

            MoDrawMain.Instance.Redraw();
        }

        private static bool CheckEnabled()
        {
            var system = MoDrawMain.Instance.GetCoreSystem<GenericSystem>();
            return system != null && system.HasFeature("SHOW_ROW_ADDNEW");
        }
    }
}
