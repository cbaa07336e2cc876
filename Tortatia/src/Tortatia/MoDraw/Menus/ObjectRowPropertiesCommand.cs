/*
 * Opens the row properties of the selected generic system. It passes system.ShowRowProperties
 * itself to EditObjectUndoAction.Do so that the method's boolean result becomes the edit's result,
 * then redraws the canvas. The item is enabled whenever a system is selected.
 */
namespace Tortatia.MoDraw.Menus
{
    using Foundation.Canvas;
    using Globalization = Foundation.Globalization;
    using Main;
    using Products.Shared;
    using Utils.UI;

    public class ObjectRowPropertiesCommand : MenuCommand
    {
        public ObjectRowPropertiesCommand()
        {
            this.SetTitle(Globalization.GetText("MoDrawForm.Object.Row.Properties"));
            this.SetEnabled(CheckEnabled);
        }

        protected override void OnAction()
        {
            SystemRef systemRef = MoDrawMain.Instance.GetSelectedSystem();
            GenericSystem system = MoDrawMain.Instance.GetCoreSystem<GenericSystem>();
            if (system == null)
            {
                return;
            }

            // This is a method group, not a call, so Do invokes the dialog itself.
            EditObjectUndoAction.Do(systemRef, system.ShowRowProperties);
            CanvasEnvironment.Redraw(false);
        }

        private static bool CheckEnabled()
        {
            return MoDrawMain.Instance.GetSelectedSystem() != null;
        }
    }
}
