/*
 * The selected system reference is what the undo action tracks, while the GenericSystem fetched
 * alongside it supplies the dialog method. Without a GenericSystem, nothing runs and no redraw
 * happens. Unlike its sibling section commands, it sets no enabled check on edit rights.
 */
namespace Tortatia.MoDraw.Menus
{
    using Foundation.Canvas;
    using Globalization = Foundation.Globalization;
    using Main;
    using Products.Shared;
    using Utils.UI;

    /// <summary>
    /// Opens the section properties dialog as an undoable edit, visible only with
    /// SHOW_SECTION_PROPERTIES.
    /// </summary>
    public class ObjectSectionPropertiesCommand : MenuCommand
    {
        public ObjectSectionPropertiesCommand()
        {
            this.SetTitle(Globalization.GetText("MoDrawForm.Object.Section.Properties"));
            this.SetVisible(CheckVisible);
        }

        protected override void OnAction()
        {
            SystemRef systemRef = MoDrawMain.Instance.GetSelectedSystem();
            GenericSystem system = MoDrawMain.Instance.GetCoreSystem<GenericSystem>();
            if (system == null)
            {
                return;
            }

            // ShowSectionProperties returns whether the edit happened.
            EditObjectUndoAction.Do(systemRef, system.ShowSectionProperties);

            // The redraw runs whether the dialog was confirmed or cancelled.
            CanvasEnvironment.Redraw(false);
        }

        private static bool CheckVisible()
        {
            return MoDrawMain.Instance.HasFeature("SHOW_SECTION_PROPERTIES");
        }
    }
}
