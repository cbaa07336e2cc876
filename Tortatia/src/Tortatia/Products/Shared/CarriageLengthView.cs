/*
 * Holds a three-section length editor made of six drop-down data views, one count and one section
 * size for each section. Every change to any of them runs Update, which hides the second section's
 * size and the whole third section when the second count is zero, then refreshes the total length
 * label. GetCarriageLength reads the six values into a CarriageLength. SetCarriageLength writes
 * one back with the BeforeUpdate hook detached, so loading values from code does not fire it.
 */
using Foundation;
using Foundation.Windows;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.Products.Shared
{
    public class CarriageLengthView : View
    {
        public readonly Label LengthLabel;
        /// <summary>
        /// Optional hook that runs at the start of every Update; SetCarriageLength detaches it
        /// while it assigns the six values and then puts it back.
        /// </summary>
        public Action BeforeUpdate;

        public DataView<int> Sec1Count { get; }
        public DataView<float> Sec1Range { get; }

        public DataView<int> Sec2Count { get; }
        public DataView<float> Sec2Range { get; }

        public DataView<int> Sec3Count { get; }
        public DataView<float> Sec3Range { get; }

        public CarriageLengthView()
        {
            LengthLabel = new Label("");

            {
                Sec1Count = new DataView<int>();
                Sec1Range = new DataView<float>();
                Sec2Count = new DataView<int>();
                Sec2Range = new DataView<float>();
                Sec3Count = new DataView<int>();
                Sec3Range = new DataView<float>();

                // The first count's choices start at 1 while the second and third start at 0, so
                // only sections 2 and 3 can be switched off; all three size lists are built from
                // the same arguments 24, 48 and 6.
                Sec1Count.SetChoices(Choices.GetIntegerChoices(1, 10));
                Sec1Range.SetChoices(Choices.GetMeasureChoices(24, 48, 6));

                Sec2Count.SetChoices(Choices.GetIntegerChoices(0, 10));
                Sec2Range.SetChoices(Choices.GetMeasureChoices(24, 48, 6));

                Sec3Count.SetChoices(Choices.GetIntegerChoices(0, 10));
                Sec3Range.SetChoices(Choices.GetMeasureChoices(24, 48, 6));

                // Subscribing all six views means visibility and the label follow every single
                // edit, whether to a count or to a size.
                Sec1Count.ValueChanged += Update;
                Sec2Count.ValueChanged += Update;
                Sec3Count.ValueChanged += Update;

                Sec1Range.ValueChanged += Update;
                Sec2Range.ValueChanged += Update;
                Sec3Range.ValueChanged += Update;
            }

            // Run once so the label and visibility already match the initial values before any
            // edit.
            Update();
        }

        public CarriageLength GetCarriageLength()
        {
            return new CarriageLength {
                nbSec1 = Sec1Count.Value,
                Sec1 = Sec1Range.Value,
                nbSec2 = Sec2Count.Value,
                Sec2 = Sec2Range.Value,
                nbSec3 = Sec3Count.Value,
                Sec3 = Sec3Range.Value
            };
        }
        /// <summary>
        /// ToArray takes a snapshot of the widths at call time instead of returning a lazy
        /// sequence.
        /// </summary>
        public IEnumerable<float> GetSections()
        {
            return GetCarriageLength().GetSectionWidths().ToArray();
        }

        public void SetSections(IList<float> lengths)
        {
            SetCarriageLength(new CarriageLength(lengths));
        }

        public void SetCarriageLength(CarriageLength carriageLength)
        {
            // Each assignment below may raise ValueChanged and call Update; detaching the hook
            // first stops those intermediate updates from invoking it, and the saved delegate is
            // reattached afterwards.
            var beforeUpdate = SaveBeforeUpdate();

            Sec1Count.Value = carriageLength.nbSec1;
            Sec1Range.Value = carriageLength.Sec1;
            Sec2Count.Value = carriageLength.nbSec2;
            Sec2Range.Value = carriageLength.Sec2;
            Sec3Count.Value = carriageLength.nbSec3;
            Sec3Range.Value = carriageLength.Sec3;

            RestoreBeforeUpdate(beforeUpdate);
        }

        private void RestoreBeforeUpdate(Action beforeUpdate)
        {
            BeforeUpdate = beforeUpdate;
        }

        private Action SaveBeforeUpdate()
        {
            var current = BeforeUpdate;

            BeforeUpdate = null;

            return current;
        }

        private void Update()
        {
            // The hook runs before visibility and the label change, so it sees the state from
            // before this update.
            BeforeUpdate?.Invoke();

            //Section
            if (Sec2Count.Value > 0)
            {
                Sec2Range.Visible = true;
                Sec3Count.Visible = true;
                Sec3Range.Visible = (Sec3Count.Value > 0);
            }
            else
            {
                // Without second-section pieces there can be no third section, so its count is
                // forced to 0; this assignment may itself raise ValueChanged and re-enter Update,
                // which then takes this same branch again.
                Sec3Count.Value = 0;
                Sec2Range.Visible = false;
                Sec3Count.Visible = false;
                Sec3Range.Visible = false;
            }

            // The label is rebuilt from a fresh CarriageLength built from the current six values.
            LengthLabel.Text = GetCarriageLength().LengthText;
        }
    }
}
