/*
 * Opens the property dialog of the selected canvas object inside EditObjectUndoAction.Do and
 * passes whether the dialog returned OK as the edit's result. The enabled check reads MoDrawMain's
 * selected object, while the action reads the selection from the canvas viewer's main object.
 */
namespace Tortatia.MoDraw.Menus
{
    using System;
    using System.Windows.Forms;
    using Foundation.Canvas;
    using Globalization = Foundation.Globalization;
    using Main;
    using Utils.UI;

    public class ObjectPropertiesCommand : MenuCommand
    {
        public ObjectPropertiesCommand()
        {
            this.SetTitle(Globalization.GetText("MoDrawForm.Object.Properties"));
            this.SetIcon(MoDrawResources.property);
            this.SetToolTip(Globalization.GetText("MoDrawForm.Object.Properties.ToolTip"));
            this.SetEnabled(() => { return CheckEnabled(); });
        }

        protected override void OnAction()
        {
            Object2D obj = CanvasEnvironment.Canvas.Viewer.MainObject.GetSelectedObject();
            // With nothing selected, the method returns before any dialog or undo wrapper.
            if (obj == null)
            {
                return;
            }

            EditObjectUndoAction.Do(obj, () => { return obj.ShowProperties() == DialogResult.OK; });
        }

        private static bool CheckEnabled()
        {
            return MoDrawMain.Instance.GetSelectedObject() != null;
        }
    }
}
