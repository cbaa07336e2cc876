/*
 * Properties dialog for the SafeAisle system that works on the system's clone, cast to
 * TelletraElectricalSystem, and adds a SafeAisle page built from that clone's extended electrical
 * options.
 */
using Foundation;
using Utils.Windows;
using Tortatia.Products.Shared;
using Tortatia.MoSystems.Electrical;
using static Foundation.Globalization;

namespace Tortatia.MoSystems.Telletra
{
    public class SafeAisleControl : TelletraGenericControl
    {
        private readonly TelletraElectricalSystem CurrentSystem;
        public SafeAisleControl(CoreSystem system):base(system)
        {
            // The clone must be a TelletraElectricalSystem, because AppendOptionPage reads its
            // ElectricalOptionsEx.
            CurrentSystem = CloneSystem as TelletraElectricalSystem;
            SetTitle(GetText("SafeAisle® Properties"));
        }

        protected override void AppendOptionPage(Notebook notebook)
        {
            // Points the options at the clone before wrapping them, so the page edits the clone's
            // settings.
            CurrentSystem.ElectricalOptionsEx.SetSystem(CurrentSystem);
            var electricalsProperty = new ElectricalOptionsProperty(CurrentSystem.ElectricalOptionsEx);
            var optionControl = ElectricalOptionsControl.Create(SystemProperty, electricalsProperty, ElectricalOptionsEx.SystemEnum.SafeAisle);
            notebook.AddPage(new Page("SafeAisle®", optionControl));
        }
    }
}
