/*
 * Dialog for choosing a golf storage space, kept in step with a requested golf-bag count. Picking
 * a width or length builds the system for that space and shows its count. Picking a count runs
 * GolfWizard.SelectFromGolfBagCount and moves the width and length to the match it finds. The
 * editing flag stops each handler from reacting while the other writes values. Callers construct
 * the view, call SetDefaultSize, then ShowDialog, and call CreateSystem only when ShowDialog
 * returns true.
 */
using System.Collections.Generic;
using System.Linq;

using Foundation;
using Foundation.Windows;

using Tortatia.Products.BulkNRollGen2;

using Utils.Core;

namespace Tortatia.MoDraw.Wizards.Golf
{
    public class GolfWizardView
    {
        #region Properties


        #endregion Properties

        #region Members

        private readonly DataView<int> RequestedGolfBagCount = new DataView<int>();
        private readonly DataView<float> SpaceLength = new DataView<float>();
        private readonly DataView<float> SpaceWidth = new DataView<float>();
        /// <summary>
        /// Set while a handler writes other values; any ValueChanged those writes raise returns at
        /// once instead of starting another round.
        /// </summary>
        private bool editing;
        /// <summary>
        /// Only the OK handler sets this to true; Cancel or closing the window leaves it false.
        /// </summary>
        private bool result;
        /// <summary>
        /// Shows the exact count of the chosen system, which can be higher than the requested
        /// value.
        /// </summary>
        private readonly Label realGolfBag;
        private readonly Window window = new Window();

        #endregion Members

        #region Methods

        public GolfWizardView()
        {
            result = false;
            RequestedGolfBagCount.SetChoices(GetGolfBagChoices());

            SpaceWidth.SetChoices(GetLengths());
            SpaceLength.SetChoices(GetLengths());

            window.Title = "Golf Bags Application";
            TableLayout windowLayout = new TableLayout();
            // Six rows: four label and value rows, row 4 left empty as a 100 spacer, and row 5
            // holding the buttons across both columns.
            windowLayout.SetColumnRow(2, 6);
            TableLayout buttonLayout = new TableLayout();
            buttonLayout.SetColumnRow(2, 1);
            windowLayout.Add(new Label("Space Width :"), 0, 0);
            windowLayout.Add(new Label("Space Length :"), 0, 1);
            windowLayout.Add(new Label("Requested Golf Bags Quantity :"), 0, 2);
            windowLayout.Add(new Label("Actual Golf Bags Quantity :"), 0, 3);
            realGolfBag = new Label("");
            windowLayout.Add(SpaceWidth.CreateComboBox(), 1, 0);
            windowLayout.Add(SpaceLength.CreateComboBox(), 1, 1);
            windowLayout.Add(RequestedGolfBagCount.CreateComboBox(), 1, 2);
            windowLayout.Add(realGolfBag, 1, 3);
            windowLayout.Add(buttonLayout, 0, 5, 2, 1);

            Button okButton = new Button("OK");
            Button cancelButton = new Button("Cancel");
            buttonLayout.Add(okButton, 0, 0);
            buttonLayout.Add(cancelButton, 1, 0);

            windowLayout.SetRowFixe(0, 24);
            windowLayout.SetRowFixe(1, 24);
            windowLayout.SetRowFixe(2, 24);
            windowLayout.SetRowFixe(3, 24);
            windowLayout.SetRowFixe(4, 100);
            windowLayout.SetRowFixe(5, 50);
            buttonLayout.SetColumnPercent(0, 50);
            buttonLayout.SetColumnPercent(1, 50);

            window.AddControl(windowLayout);

            okButton.Clicked += () =>
            {
                result = true;
                window.Close();
            };
            cancelButton.Clicked += () =>
            {
                window.Close();
            };

            // Handlers are attached after the choices are set, so setting the choices above cannot
            // run them.
            RequestedGolfBagCount.ValueChanged += RequestedGolfBagValueChanged;
            SpaceWidth.ValueChanged += SpaceValueChanged;
            SpaceLength.ValueChanged += SpaceValueChanged;

            // For now the label shows the requested value, not a computed count; the handlers
            // replace it with a computed count.
            realGolfBag.Text = $"{RequestedGolfBagCount.Value}";
        }


        public BulkNRollGen2System CreateSystem()
        {
            // Rebuilds the system from the width and length currently selected.
            BulkNRollGen2System system = GolfWizard.CreateGolfSystemFromSpace(SpaceWidth.Value, SpaceLength.Value);
            system.IsGolf = true;
            return system;
        }

        public void SetDefaultSize(float width, float length)
        {
            // Starts from a space of 360 by 240 passed through FloorInt with a step of 12 to match
            // the step-12 space choices, then derives the requested count from that space.
            SpaceWidth.Value = (float)MathService.FloorInt(360f, 12f);
            SpaceLength.Value = (float)MathService.FloorInt(240f, 12f);
            RequestedGolfBagCount.Value = GolfWizard.GetGolfBagCount(SpaceWidth.Value, SpaceLength.Value);
        }

        public bool ShowDialog()
        {
            // Returns result as it stands after window.Show returns; only the OK button sets it to
            // true.
            window.Show();
            return result;
        }

        private static IList<IChoice> GetGolfBagChoices()
        {
            IList<IChoice> golfBagChoices = new List<IChoice>();
            // 500 choices, from 10 to 5000 in tens.
            for (int i = 10; i <= 5000; i += 10)
            {
                golfBagChoices.Add(new Choice(i, $"{i}"));
            }
            return golfBagChoices;
        }

        private static IList<IChoice> GetLengths()
        {
            // Space choices from 36 to 720 in steps of 12, labelled in the current unit system.
            return
                GenericService.GetFloats(36f, 720f, 12f)
                .Select(value => new Choice(value, UnitSystem.Current.MeasureSystem.FormatBig(value)))
                .Cast<IChoice>()
                .ToList();
        }

        private void RequestedGolfBagValueChanged()
        {
            if (editing) return;
            editing = true;
            // The search builds several dozen full systems, so a wait cursor is shown while it
            // runs.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            GolfWizardChoice choice = GolfWizard.SelectFromGolfBagCount(RequestedGolfBagCount.Value);
            // No grid point reached the request; the space values are left as they were.
            if (choice == null)
                System.Windows.Forms.MessageBox.Show("Unable to create a corresponding system", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            else
            {
                SpaceWidth.Value = choice.Width;
                SpaceLength.Value = choice.Length;
                // The label shows the exact count, which may exceed the requested one.
                realGolfBag.Text = $"{choice.GolfBagCount}";
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            editing = false;
        }

        private void SpaceValueChanged()
        {
            if (editing) return;
            editing = true;
            BulkNRollGen2System system = GolfWizard.CreateGolfSystemFromSpace(SpaceWidth.Value, SpaceLength.Value);
            // The requested box gets the count passed through FloorInt with a step of 10 to line
            // up with the choices in tens, while the label below shows the exact count.
            RequestedGolfBagCount.Value = MathService.FloorInt(system.GolfBagCount, 10);
            realGolfBag.Text = $"{system.GolfBagCount}";
            editing = false;
        }

        #endregion Methods
    }
}
