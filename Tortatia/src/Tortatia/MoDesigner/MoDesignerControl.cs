/*
 * Property-editing control for a MoDesignerSystem. It takes its title from the product definition
 * and builds its product editor from the cloned system's product, not the original one. Initialize
 * hands off to that editor. Accept then re-links the clone, remeasures its zone and pushes the
 * edited count to the system reference.
 */
using System.Windows.Forms;
using Tortatia.MoDesigner.WinForms;
using Tortatia.MoDesigner.WinForms.Extensions;
using Tortatia.Products.Shared;


namespace Tortatia.MoDesigner
{
    public class MoDesignerControl : CoreSystemControl
    {
        #region Fields

        private readonly ProductEditor editor;

        #endregion

        #region Constructors

        public MoDesignerControl(MoDesignerSystem system) : base(system)
        {
            // The editor works on the clone's ProductRef, so the system passed in is only used for
            // the title.
            var convertedSystem = CloneSystem as MoDesignerSystem;
            SetTitle(system.GetProductRef()?.Definition?.Title ?? "");
            editor = convertedSystem?.GetProductRef().CreateControl();
        }

        #endregion

        #region Public

        public override void Initialize()
        {
            editor.Initialize();
        }

        public override void Accept()
        {
            CloneSystem.ReLink();
            // Recomputes Zone by drawing the edited product's layout, so the bounds match the
            // edits.
            CloneSystem.InitializeZone();
            CloneSystem.SystemRef.SetCount(Count);
        }

        public override Control CreateWinFormsControl()
        {
            return editor.Control;
        }

        #endregion
    }
}
