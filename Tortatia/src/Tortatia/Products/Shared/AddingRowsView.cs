/*
 * Collects how many single-face and double-face rows to add, split into mobile and fixed, plus an
 * aisle count and an aisle width. Each value is a DataView filled with drop-down choices in the
 * constructor. CreateControl lays the values out in a grid: a DF/SF header row, a mobile row and a
 * fixed row, with the aisle controls at the end of the fixed row. DisableFixes disables the fixed
 * row, and DisableDoubles disables the double-face column.
 */
using System.Drawing;
using Foundation;
using Foundation.Windows;

namespace Tortatia.Products.Shared
{
    public class AddingRowsView : View
    {
        public DataView<int> AisleCount { get; }

        public DataView<float> AisleWidth { get; }

        public DataView<int> CountDoubleFaceFixed { get; }

        public DataView<int> CountDoubleFaceMobile { get; }

        public DataView<int> CountSingleFaceFixed { get; }

        public DataView<int> CountSingleFaceMobile { get; }

        private Label MobileLabel { get; }

        private Label FixeLabel { get; }

        private Label DoubleFaceLabel { get; }

        private Label SingleFaceLabel { get; }


        /// <summary>
        /// The four row counts and the aisle count share the same GetIntegerChoices(0, 10) range.
        /// The aisle width choices run from 24 to 48 in steps of 6.
        /// </summary>
        public AddingRowsView()
        {
            CountSingleFaceFixed = new DataView<int>();
            CountSingleFaceMobile = new DataView<int>();
            CountDoubleFaceFixed = new DataView<int>();
            CountDoubleFaceMobile = new DataView<int>();
            AisleCount = new DataView<int>();
            AisleWidth = new DataView<float>();

            MobileLabel = new Label("Mobile")
            {
                TextAlign = ContentAlignment.MiddleRight
            };
            FixeLabel = new Label("Fixed")
            {
                TextAlign = ContentAlignment.MiddleRight
            };
            DoubleFaceLabel = new Label("DF");
            SingleFaceLabel = new Label("SF");

            CountSingleFaceFixed.SetChoices(Choices.GetIntegerChoices(0, 10));
            CountSingleFaceMobile.SetChoices(Choices.GetIntegerChoices(0, 10));
            CountDoubleFaceFixed.SetChoices(Choices.GetIntegerChoices(0, 10));
            CountDoubleFaceMobile.SetChoices(Choices.GetIntegerChoices(0, 10));
            AisleCount.SetChoices(Choices.GetIntegerChoices(0, 10));
            AisleWidth.SetChoices(Choices.GetMeasureChoices(24f, 48f, 6f));
        }

        /// <summary>
        /// Columns are label, DF, SF, then aisle. The header row starts with an empty cell so that
        /// DF and SF line up over the combo boxes rather than over the row labels.
        /// </summary>
        public override Control CreateControl()
        {
            var layout = new TableLayout();
            // Ligne d'entête
            layout.AddCell();
            layout.AddCell(DoubleFaceLabel);
            layout.AddCell(SingleFaceLabel);
            // Ligne mobile
            layout.AddLine();
            layout.AddCell(MobileLabel);
            layout.AddCell(CountDoubleFaceMobile.CreateComboBox());
            layout.AddCell(CountSingleFaceMobile.CreateComboBox());
            // This label sits in the mobile row, above the aisle count combo box in the fixed row.
            layout.AddCell(new Label("Aisle"));
            // Ligne fixe
            layout.AddLine();
            layout.AddCell(FixeLabel);
            layout.AddCell(CountDoubleFaceFixed.CreateComboBox());
            layout.AddCell(CountSingleFaceFixed.CreateComboBox());
            layout.AddCell(AisleCount.CreateComboBox());
            // The width combo box takes a fifth column that only the fixed row uses.
            layout.AddCell(AisleWidth.CreateComboBox());
            return layout;
        }

        /// <summary>
        /// Disables the fixed row label and both fixed counts. The aisle controls in that row stay
        /// enabled.
        /// </summary>
        public void DisableFixes()
        {
            FixeLabel.Enabled = false;
            CountDoubleFaceFixed.Enabled = false;
            CountSingleFaceFixed.Enabled = false;
        }

        /// <summary>
        /// Disables the DF header and the double-face counts of both rows.
        /// </summary>
        public void DisableDoubles()
        {
            DoubleFaceLabel.Enabled = false;
            CountDoubleFaceMobile.Enabled = false;
            CountDoubleFaceFixed.Enabled = false;
        }
    }
}
