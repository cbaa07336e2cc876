/*
 * Builds a horizontal row of count and width combo boxes for up to four section groups of a
 * carriage length, plus a label showing its LengthText. The boxes are bound to the NbSec and Sec
 * values of a CarriageLengthProperty. Each change to them runs Update, which checks the length
 * against the system's range, truncates it if needed, and refreshes box visibility and the label.
 * Update also runs once at construction, so an out-of-range length can show the message as soon as
 * the control is built. A further Create overload builds separate default and custom layouts for a
 * custom option control.
 */
using Foundation;
using static Foundation.UnitSystem;
using Utils.Core;
using Utils.Data;
using Utils.Windows;
using Label = Utils.Windows.Label;
using Control = Utils.Windows.Control;
using System.Windows.Forms;
namespace Tortatia.Products.Shared
{
    public class CarriageLengthControl
    {
        /// <summary>
        /// Holds all nine controls in the order InitializeControls adds them.
        /// </summary>
        public readonly FlowLayout Layout;
        public readonly ComboBox<int> NbSec1ComboBox;
        public readonly ComboBox<int> NbSec2ComboBox;
        public readonly ComboBox<int> NbSec3ComboBox;
        public readonly ComboBox<int> NbSec4ComboBox;
        public readonly ComboBox<float> Sec1ComboBox;
        public readonly ComboBox<float> Sec2ComboBox;
        public readonly ComboBox<float> Sec3ComboBox;
        public readonly ComboBox<float> Sec4ComboBox;
        public readonly Label LengthLabel;
        /// <summary>
        /// Its NbSec and Sec values feed the combo boxes, and its CarriageLength is what Update
        /// checks, truncates and displays.
        /// </summary>
        public readonly CarriageLengthProperty CarriageLengthProperty;
        /// <summary>
        /// Callers go through Create. The controls must exist before InitializeControls adds them,
        /// and the handlers are attached before the first Update.
        /// </summary>
        private CarriageLengthControl(CarriageLengthProperty carriageLengthProperty)
        {
            CarriageLengthProperty = carriageLengthProperty;
            Layout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Horizontal);
            NbSec1ComboBox = Factory.Current.CreateComboBox(carriageLengthProperty.NbSec1);
            Sec1ComboBox = Factory.Current.CreateComboBox(carriageLengthProperty.Sec1);
            NbSec2ComboBox = Factory.Current.CreateComboBox(carriageLengthProperty.NbSec2);
            Sec2ComboBox = Factory.Current.CreateComboBox(carriageLengthProperty.Sec2);
            NbSec3ComboBox = Factory.Current.CreateComboBox(carriageLengthProperty.NbSec3);
            Sec3ComboBox = Factory.Current.CreateComboBox(carriageLengthProperty.Sec3);
            NbSec4ComboBox = Factory.Current.CreateComboBox(carriageLengthProperty.NbSec4);
            Sec4ComboBox = Factory.Current.CreateComboBox(carriageLengthProperty.Sec4);
            // The label starts with the current text and is refreshed in Update.
            LengthLabel = Factory.Current.CreateLabel(CarriageLengthProperty.CarriageLength.LengthText);
            InitializeControls();
            InitializeEvents();
            Update();
        }

        /// <summary>
        /// Only the layout is returned. The Changed handlers capture this control, so the property
        /// events keep it reachable while they hold it.
        /// </summary>
        public static FlowLayout Create(CarriageProperty carriageProperty, CarriageLength carriageLength)
        {
            return Create(CarriageLengthProperty.Create(carriageProperty, carriageLength)).Layout;
        }

        public static CarriageLengthControl Create(CarriageLengthProperty carriageLengthProperty)
        {
            return new CarriageLengthControl(carriageLengthProperty);
        }

        /// <summary>
        /// Builds separate layouts over the default and the custom length values, and hands both to
        /// the custom option control.
        /// </summary>
        public static CustomLabeledControl Create(CarriageProperty carriageProperty)
        {
            CustomOptionProperty<CarriageLength> carriageLengthOption =
                carriageProperty.CarriageLength;
            // Each layout gets its own CarriageLengthProperty over a different CarriageLength, so
            // edits in one do not change the other.
            FlowLayout defaultLayout = Create(carriageProperty, carriageLengthOption.DefaultValue.Value);
            FlowLayout customLayout = Create(carriageProperty, carriageLengthOption.CustomValue.Value);
            return CustomOptionControlFactory. 
                CreateCustomOption(carriageLengthOption, "Carriage Length", defaultLayout, customLayout);
        }

        /// <summary>
        /// Each group's count box comes before its width box, and the total length label comes
        /// last.
        /// </summary>
        private void InitializeControls()
        {
            Layout.Add(NbSec1ComboBox);
            Layout.Add(Sec1ComboBox);
            Layout.Add(NbSec2ComboBox);
            Layout.Add(Sec2ComboBox);
            Layout.Add(NbSec3ComboBox);
            Layout.Add(Sec3ComboBox);
            Layout.Add(NbSec4ComboBox);
            Layout.Add(Sec4ComboBox);
            Layout.Add(LengthLabel);
        }

        private void InitializeEvents()
        {
            // A group's width box shows once that group has sections, and the next count box shows
            // once the previous group is non-empty.
            Sec2ComboBox.Visible = CarriageLengthProperty.CarriageLength.nbSec2 != 0;
            NbSec3ComboBox.Visible = CarriageLengthProperty.CarriageLength.nbSec2 != 0;
            Sec3ComboBox.Visible = CarriageLengthProperty.CarriageLength.nbSec3 != 0;
            NbSec4ComboBox.Visible = CarriageLengthProperty.CarriageLength.nbSec3 != 0;
            Sec4ComboBox.Visible = CarriageLengthProperty.CarriageLength.nbSec4 != 0;
            // Any count or width change reruns the range check and refreshes visibility and the
            // label.
            CarriageLengthProperty.NbSec1.Changed += delegate { Update(); };
            CarriageLengthProperty.Sec1.Changed += delegate { Update(); };
            CarriageLengthProperty.NbSec2.Changed += delegate { Update(); };
            CarriageLengthProperty.Sec2.Changed += delegate { Update(); };
            CarriageLengthProperty.NbSec3.Changed += delegate { Update(); };
            CarriageLengthProperty.Sec3.Changed += delegate { Update(); };
            CarriageLengthProperty.NbSec4.Changed += delegate { Update(); };
            CarriageLengthProperty.Sec4.Changed += delegate { Update(); };
        }

        private void Update()
        {
            // The range check runs only when the length's system is a GenericSystem; otherwise
            // only the display is refreshed.
            if (CarriageLengthProperty.CarriageLength.GetSystem() is GenericSystem genericSystem)
            {
                VRange LengthRange = genericSystem.GetCarriageLengthRange(true);
                // A carriage that is not mobile has no lower length limit.
                if (CarriageLengthProperty.CarriageProperty != null && !CarriageLengthProperty.CarriageProperty.Mobile.Value)
                    LengthRange.Minimum = 0;
                // Both bounds are inclusive, and a length equal to Minimum or Maximum passes.
                // Example: with a range of 100 to 400 and a length of 450, the message shows and
                // Truncate then removes group 2 sections, then group 1 sections, until the length
                // is 400 or less.
                if (CarriageLengthProperty.CarriageLength.Length < LengthRange.Minimum | CarriageLengthProperty.CarriageLength.Length >
                    LengthRange.Maximum)
                {
                    MessageBox.Show(
                        string.Format(Globalization.GetText("Valid carriage length are ({0} to {1})"),
                                        LengthRange.Minimum.Format(), LengthRange.Maximum.Format()),
                        Globalization.GetText("Error"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    // The length is truncated to the range after the user sees the message.
                    CarriageLengthProperty.CarriageLength.Truncate(LengthRange.Minimum, LengthRange.Maximum);
                }
            }
            // Visibility is set again after any truncation, so a group whose count dropped to 0
            // hides its width box and the next count box.
            Sec2ComboBox.Visible = CarriageLengthProperty.CarriageLength.nbSec2 != 0;
            NbSec3ComboBox.Visible = CarriageLengthProperty.CarriageLength.nbSec2 != 0;
            Sec3ComboBox.Visible = CarriageLengthProperty.CarriageLength.nbSec3 != 0;
            NbSec4ComboBox.Visible = CarriageLengthProperty.CarriageLength.nbSec3 != 0;
            Sec4ComboBox.Visible = CarriageLengthProperty.CarriageLength.nbSec4 != 0;
            // The label is read after truncation, so it shows the corrected length, for example
            // "3M75" when group 1 holds three 39.375 sections and group 2 holds one 30 section.
            LengthLabel.Text = CarriageLengthProperty.CarriageLength.LengthText;
            // The layout is updated last so it can reflow after the visibility and label changes
            // above.
            Layout.Update();
        }
    }
}
