/*
 * A settings panel that edits a list of carriages together. It reads the first carriage into four
 * bound controls and writes the control values back into every carriage. The constructor builds
 * the tandem, flue spacer and shelf depth controls, loads values, then wires events. CreateControl
 * lays the controls out on a single "General" tab. The tandem row is shown only when every
 * carriage is first in its row, and the flue spacer row also needs tandem checked.
 */
using Foundation;
using Foundation.Windows;
using Tortatia.Products.Shared;
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.Products.RackNRoll
{
    public class CarriageView : View
    {
        protected List<Carriage> Carriages;
        protected bool TandemAvailable;

        public DataView<bool> DoubleFace = new DataView<bool>();
        public CustomView<float> FlueSpacer = new CustomView<float>();
        public CustomView<bool> HasTandem = new CustomView<bool>();
        public CustomView<float> ShelfDepth = new CustomView<float>();

        /// <summary>
        /// Reads the shelving from the first carriage, so an empty carriage list throws here and in
        /// GetShelfDepthChoices.
        /// </summary>
        private AbstractShelving Shelving => Carriages[0].System.Shelving();

        public CarriageView(List<Carriage> carriages)
        {
            Carriages = carriages;

            HasTandem.CreateCheckBox("Tandem");
            FlueSpacer.CreateComboBox<float>("Flue Spacer");
            ShelfDepth.CreateComboBox<float>("Shelf Depth");

            // Load must come before InitializeEvents, because Update reads TandemAvailable, which
            // Load computes.
            Load();
            InitializeEvents();
        }

        public override Control CreateControl()
        {
            var tabView = new TabView();
            tabView.TabViewStyle = TabViewStyleEnum.Text;
            var layout = new TableLayout();
            layout.SetContent(new[]
            {
                new [] { null, DoubleFace.CreateCheckBox("Double Face"),  null },
                new [] { HasTandem.CustomCheckBox, HasTandem.Control, null },
                new [] { FlueSpacer.CustomCheckBox, FlueSpacer.Label, FlueSpacer.Control, null },
                new [] { ShelfDepth.CustomCheckBox, ShelfDepth.Label, ShelfDepth.Control, null },
                new Control[1],
            });

            tabView.AddPage("General", layout);

            return tabView;
        }

        public IList<IChoice> GetShelfDepthChoices()
        {
            return Choices.GetMeasureChoices(Carriages[0].System.Shelving().GetAvailableDepths());
        }

        public void Load()
        {
            // A single carriage that is not first in its row hides the tandem option for the whole
            // selection.
            TandemAvailable = Carriages.All(x => x.IsFirstInRow);

            ShelfDepth.SetChoices(GetShelfDepthChoices());
            FlueSpacer.SetChoices(RackNRoll16View.GetFlueSpacerChoices(Shelving.GetName()));

            // If the selected carriages differ, the panel shows only the first carriage's values.
            foreach (var carriage in Carriages)
            {
                DoubleFace.Value = carriage.IsDoubleFace;
                HasTandem.Load(carriage.HasTandem);
                FlueSpacer.Load(carriage.FlueSpacer);
                ShelfDepth.Load(carriage.ShelfDepth);

                break; // only load the first carriage.
            }
        }

        public void Save()
        {
            // Each carriage receives the same panel values, so saving a mixed selection makes them
            // all match.
            foreach (var carriage in Carriages)
            {
                carriage.IsDoubleFace = DoubleFace.Value;
                HasTandem.Save(carriage.HasTandem);
                FlueSpacer.Save(carriage.FlueSpacer);
                ShelfDepth.Save(carriage.ShelfDepth);
            }
        }

        private void InitializeEvents()
        {
            // Update runs on every tandem toggle and once now, so the initial visibility matches
            // the loaded values.
            HasTandem.Data.ValueChanged += Update;
            Update();
        }

        private void Update()
        {
            HasTandem.Visible = TandemAvailable;
            FlueSpacer.Visible = TandemAvailable && HasTandem.Data.Value;
        }
    }
}
