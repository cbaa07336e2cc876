/*
 * Edits shared settings for a list of carriages through a tabbed form. The constructor builds the
 * tandem, flue spacer and shelf depth editors, fills their choices, and loads their values from
 * the first carriage. It then wires the tandem toggle to Update, which shows or hides editors.
 * Save writes the form's values back to every carriage in the list, so the group is edited as one
 * set of settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using Foundation.Windows;
using Tortatia.Products.Shared;

using Utils.Core;

namespace Tortatia.Products.GrowNRoll
{
    public class CarriageView : View
    {
        /// <summary>
        /// Shared with the caller; Save writes into these same carriage objects.
        /// </summary>
        protected List<Carriage> Carriages;

        /// <summary>
        /// True only when every carriage reports IsFirstInRow; Update uses it to hide the tandem
        /// editor, and the flue spacer with it.
        /// </summary>
        protected bool TandemAvailable;

        public CarriageView(List<Carriage> carriages)
        {
            Carriages = carriages;

            // These editors are created before Load because Load sets their choices and values;
            // DoubleFace gets its check box later, in CreateControl.
            HasTandem.CreateCheckBox("Tandem");
            FlueSpacer.CreateComboBox<float>("Flue Spacer");
            ShelfDepth.CreateComboBox<float>("Shelf Depth");

            Load();
            // Runs after Load so the first Update sees the loaded tandem value and the computed
            // availability.
            InitializeEvents();
        }

        public DataView<bool> DoubleFace = new DataView<bool>();
        public CustomView<float> FlueSpacer = new CustomView<float>();
        public CustomView<bool> HasTandem = new CustomView<bool>();
        public CustomView<float> ShelfDepth = new CustomView<float>();

        public override Control CreateControl()
        {
            var tabView = new TabView();

            // Each row puts an editor's custom check box before its label and control; DoubleFace
            // has no custom check box, so its row starts with an empty cell.
            var controlView = new TableLayout(new ListOfList<Control>
            {
                {null, DoubleFace.CreateCheckBox("Double Face"), null},
                {HasTandem.CustomCheckBox, HasTandem.Control, null},
                {FlueSpacer.CustomCheckBox, FlueSpacer.Label, FlueSpacer.Control, null},
                {ShelfDepth.CustomCheckBox, ShelfDepth.Label, ShelfDepth.Control, null},
                {(Control)null},
            });

            tabView.AddPage("General", controlView);

            return tabView;
        }

        public IList<IChoice> GetFlueSpacerChoices()
        {
            return Tortatia.Products.Shared.Choices.GetMeasureChoices(GenericService.GetFloats(6, 12, 1));
        }

        public IList<IChoice> GetShelfDepthChoices()
        {
            // Depth choices follow the shelving name of the first carriage's system, so every
            // carriage in the list gets that one list.
            return CarriageView.GetShelfDepths(Carriages.FirstOrDefault().System.Shelving().GetName());
        }

        private static IList<IChoice> GetShelfDepths(string shelving)
        {
            var isJoey = MoClient.MoClientAccess.IsJoey();
            // Example: an empty name gives 36, 42, 48, 54 and 60, or the GetFloats(36, 60, 1)
            // range when IsJoey is true; "Agriculture4D" gives 36, 42 and 48; any other name gives
            // no choices.
            switch (shelving)
            {
                case "":
                    if (isJoey) return Choice.CreateDimensions(GenericService.GetFloats(36, 60, 1));
                    return Choice.CreateDimensions(new[] { 36f, 42f, 48f, 54f, 60f });

                case "Agriculture4D":
                    return Choice.CreateDimensions(new[] { 36f, 42f, 48f });

                default:
                    return Choice.CreateDimensions(new float[] { });
            }
        }

        public void Load()
        {
            TandemAvailable = Carriages.All(x => x.IsFirstInRow);
            ShelfDepth.SetChoices(GetShelfDepthChoices());
            FlueSpacer.SetChoices(GetFlueSpacerChoices());

            // Only the first carriage is read; the loop breaks after one pass, so differing values
            // on the others are not shown.
            foreach (var carriage in Carriages)
            {
                DoubleFace.Value = carriage.IsDoubleFace;
                HasTandem.Load(carriage.HasTandem);
                FlueSpacer.Load(carriage.FlueSpacer);
                ShelfDepth.Load(carriage.ShelfDepth);
                break;
            }
        }

        public void Save()
        {
            // Unlike Load, this writes the same form values into every carriage.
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
            // Visibility is re-evaluated whenever the tandem check box changes; the direct call
            // sets the starting state.
            HasTandem.Data.ValueChanged += Update;
            Update();
        }

        private void Update()
        {
            HasTandem.Visible  = TandemAvailable;
            // The flue spacer shows only when tandem is both available and checked; for example,
            // all carriages first in row with tandem unchecked hides it.
            FlueSpacer.Visible = TandemAvailable && HasTandem.Data.Value;
        }
    }
}
