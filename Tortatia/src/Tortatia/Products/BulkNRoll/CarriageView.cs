/*
 * Edits shelf depth and left and right bumper settings for a group of carriages, shown as three
 * combo-box rows on one General tab. The constructor builds the three views and then calls Load,
 * which fills their choices and shows the first carriage's values. Save later writes the edited
 * values to every carriage in the list. The list must hold at least one carriage, because the
 * depth choices are read from the first carriage's shelving.
 */
using Foundation;
using Foundation.Windows;
using Tortatia.Products.Shared;
using System.Collections.Generic;

namespace Tortatia.Products.BulkNRoll
{
    public class CarriageView : Foundation.Windows.View
    {
        #region Properties
        private List<Carriage> Carriages { get; }

        private CustomView<float> ShelfDepth { get; }

        private CustomView<float> BumperLeft { get; }

        private CustomView<float> BumperRight { get; }

        #endregion Properties

        #region Constructors

        public CarriageView(List<Carriage> carriages) : base()
        {
            this.Carriages = carriages;

            // General
            ShelfDepth = new CustomView<float>().CreateComboBox("Shelf Depth");
            BumperLeft = new CustomView<float>().CreateComboBox("Bumper Left");
            BumperRight = new CustomView<float>().CreateComboBox("Bumper Right");

            Load();
        }

        #endregion Constructors

        #region Methods
        public override Foundation.Windows.Control CreateControl()
        {
            var tabView = new TabView();

            //General
            var generalLayout = new TableLayout();
            var content = new ListOfList<Foundation.Windows.Control>();
            // Each row holds the check box, the label and the control, followed by a null fourth
            // cell.
            content.Add(new Foundation.Windows.Control[] { ShelfDepth.CustomCheckBox, ShelfDepth.Label, ShelfDepth.Control, null });
            content.Add(new Foundation.Windows.Control[] { BumperLeft.CustomCheckBox, BumperLeft.Label, BumperLeft.Control, null });
            content.Add(new Foundation.Windows.Control[] { BumperRight.CustomCheckBox, BumperRight.Label, BumperRight.Control, null });
            // A final row of a single null cell follows the three settings rows.
            content.Add(new Foundation.Windows.Control[1]);
            generalLayout.SetContent(content);
            tabView.AddPage("General", generalLayout);

            return tabView;
        }
        public void Save()
        {
            // Applies the three views to every carriage, not only to the first one that Load read
            // from.
            foreach (var carriage in Carriages)
            {
                ShelfDepth.Save(carriage.ShelfDepth);
                BumperLeft.Save(carriage.BumperLeft);
                BumperRight.Save(carriage.BumperRight);
            }
        }
        private IList<Foundation.IChoice> GetShelfDepthChoices()
        {
            // Depth choices come only from the first carriage's shelving, so an empty list makes
            // Carriages[0] throw.
            return Choices.GetMeasureChoices(Carriages[0].System.Shelving().GetAvailableDepths());
        }
        private void Load()
        {
            ShelfDepth.SetChoices(GetShelfDepthChoices());
            // Each bumper offers just the dimensions 0 and 1.
            BumperLeft.SetChoices(Foundation.Choice.CreateDimensions(new float[] { 0, 1 }));
            BumperRight.SetChoices(Foundation.Choice.CreateDimensions(new float[] { 0, 1 }));

            foreach (var carriage in Carriages)
            {                
                ShelfDepth.Load(carriage.ShelfDepth);
                BumperLeft.Load(carriage.BumperLeft);
                BumperRight.Load(carriage.BumperRight);
                // The break stops after the first carriage, so the views show only its values even
                // when several carriages are being edited.
                break;
            }
        }

        #endregion Methods
    }
}
