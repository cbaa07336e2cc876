/*
 * Dialog that sizes an archive system, keeping space width, space length and requested box count
 * in step. Picking a count asks ArchiveWizard for a matching space and fills in width, length and
 * the actual count. Picking a width or length builds the mechanical system for that space and
 * fills in both counts. OK sets the result before closing. CreateSystem builds the final system
 * from the chosen width and length.
 */
using System.Collections.Generic;
using System.Linq;
using Foundation;
using Foundation.Windows;
using System.Windows.Forms;

using Utils.Core;

using Label = Foundation.Windows.Label;
using Button = Foundation.Windows.Button;

namespace Tortatia.MoDraw.Wizards.Archive
{
    public class ArchiveWizardView
    {
        /// <summary>
        /// Choices run from 10 to 5000 inclusive in steps of 10, which gives 500 entries.
        /// </summary>
        readonly DataView<int> RequestedBoxesCount = new DataView<int>();
        /// <summary>
        /// Choices come from GenericService.GetFloats(36, 720, 12), each labelled in the current
        /// unit system's large-measure format.
        /// </summary>
        readonly DataView<float> SpaceLength = new DataView<float>();
        readonly DataView<float> SpaceWidth = new DataView<float>();
        readonly Label realBoxeCountLabel;
        readonly Window window = new Window();
        bool editing;
        /// <summary>
        /// Stays false unless OK is clicked.
        /// </summary>
        bool result = false;

        public ArchiveWizardView()
        {
            RequestedBoxesCount.SetChoices(GetBoxeCountChoices());
            SpaceWidth.SetChoices(GetLengths());
            SpaceLength.SetChoices(GetLengths());

            window.Title = "Archive Application";
            TableLayout tl = new TableLayout();
            // Four label-and-value rows, then a fixed 120-high row left empty, then the button row
            // spanning both columns.
            tl.SetColumnRow(2, 6);
            TableLayout tlb = new TableLayout();
            tlb.SetColumnRow(2, 1);

            tl.Add(new Label("Space Width :"), 0, 0);
            tl.Add(new Label("Space Length :"), 0, 1);
            tl.Add(new Label("Requested Archive Boxes Quantity :"), 0, 2);
            tl.Add(new Label("Actual Archive Boxes Quantity :"), 0, 3);
            realBoxeCountLabel = new Label("");

            tl.Add(Extension.CreateComboBox(SpaceWidth), 1, 0);
            tl.Add(Extension.CreateComboBox(SpaceLength), 1, 1);
            tl.Add(Extension.CreateComboBox(RequestedBoxesCount), 1, 2);
            tl.Add(realBoxeCountLabel, 1, 3);
            tl.Add(tlb, 0, 5, 2, 1);
            var btn_ok = new Button("OK");
            var btn_cancel = new Button("Cancel");
            tlb.Add(btn_ok, 0, 0);
            tlb.Add(btn_cancel, 1, 0);
            tl.SetRowFixe(0, 24);
            tl.SetRowFixe(1, 24);
            tl.SetRowFixe(2, 24);
            tl.SetRowFixe(3, 24);
            tl.SetRowFixe(4, 120);
            tl.SetRowFixe(5, 50);
            tlb.SetColumnPercent(0, 50);
            tlb.SetColumnPercent(1, 50);
            window.AddControl(tl);

            btn_ok.Clicked += delegate { result = true; window.Close(); };
            btn_cancel.Clicked += delegate { window.Close(); };

            RequestedBoxesCount.ValueChanged += RequestedBoxesValueChanged;
            SpaceWidth.ValueChanged += SpaceValueChanged;
            SpaceLength.ValueChanged += SpaceValueChanged;
            realBoxeCountLabel.Text = string.Format("{0}", RequestedBoxesCount.Value);

        }

        public MoSystems.Telletra.TelletraSystem CreateSystem()
        {
            return ArchiveWizard.CreateArchiveSystemFromSpace(SpaceWidth.Value, SpaceLength.Value);
        }

        public void SetDefaultSize(float width, float length)
        {
            // The fixed inputs 400 and 200 go through MathService.FloorInt with 12, the step of
            // the length choices.
            SpaceWidth.Value = MathService.FloorInt(400, 12);
            SpaceLength.Value = MathService.FloorInt(200, 12);
            RequestedBoxesCount.Value = ArchiveWizard.GetBoxesCount(SpaceWidth.Value, SpaceLength.Value);
        }

        public bool ShowDialog()
        {
            window.Show();
            return result;
        }

        static IList<IChoice> GetBoxeCountChoices()
        {
            List<IChoice> choices = new List<IChoice>();
            for (int i = 10; i <= 5000; i += 10)
                choices.Add(new Choice(i, string.Format("{0}", i)));
            return choices;
        }

        static IList<IChoice> GetLengths()
        {
            return GenericService.GetFloats(36, 720, 12).Select(value => new Choice(value, UnitSystem.Current.MeasureSystem.FormatBig(value))).Cast<IChoice>().ToList();
        }

        void RequestedBoxesValueChanged()
        {
            // The editing flag stops each handler's own value changes from triggering the other
            // handler in turn.
            if (editing)
                return;
            editing = true;
            Cursor.Current = Cursors.WaitCursor;
            ArchiveWizardChoice choice = ArchiveWizard.SelectFromBoxesCount(RequestedBoxesCount.Value);
            // With no match, width, length and the label stay unchanged and an error is shown.
            if (choice == null)
            {
                MessageBox.Show("Unable to create a corresponding system", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                SpaceWidth.Value = choice.Width;
                SpaceLength.Value = choice.Length;
                realBoxeCountLabel.Text = string.Format("{0}", choice.BoxesCount);
            }
            Cursor.Current = Cursors.Default;
            editing = false;
        }

        void SpaceValueChanged()
        {
            if (editing)
                return;
            editing = true;
            MoSystems.Telletra.TelletraMechanicalSystem ms = ArchiveWizard.CreateArchiveSystemFromSpace(SpaceWidth.Value, SpaceLength.Value);
            // The requested count goes through FloorInt with 10, the step of the count choices,
            // while the label shows the exact BoxesCount.
            RequestedBoxesCount.Value = MathService.FloorInt(ms.BoxesCount, 10);
            realBoxeCountLabel.Text = string.Format("{0}", ms.BoxesCount);
            editing = false;
        }
    }
}
