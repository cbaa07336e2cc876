/*
 * Does the same job as the carriage length view, but as a bindable model with six choice models
 * wired to one Update method. Update also clears the third count when the second is zero.
 * Visibility here is a nullable bool, and hidden parts get null rather than false. Instead of
 * setting a label, Update raises PropertyChanged for Measure, whose getter builds a CarriageLength
 * and returns its LengthText.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;

namespace Tortatia.Products.Shared
{
    public class CarriageLengthViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invoked at the start of each Update except those caused by SetCarriageLength, which
        /// detaches it for the duration of its assignments.
        /// </summary>
        public Action BeforeUpdate;

        public DataViewModel<int> Sec1Count { get; }
        public DataViewModel<float> Sec1Range { get; }

        public DataViewModel<int> Sec2Count { get; }
        public DataViewModel<float> Sec2Range { get; }

        public DataViewModel<int> Sec3Count { get; }
        public DataViewModel<float> Sec3Range { get; }

        /// <summary>
        /// Computed on every read, not stored, so a binding that re-reads it after the
        /// PropertyChanged raised in Update gets the current length text.
        /// </summary>
        public string Measure { get { return GetCarriageLength().LengthText; } }

        public CarriageLengthViewModel()
        {
            Sec1Count = new DataViewModel<int>();
            Sec1Range = new DataViewModel<float>();
            Sec2Count = new DataViewModel<int>();
            Sec2Range = new DataViewModel<float>();
            Sec3Count = new DataViewModel<int>();
            Sec3Range = new DataViewModel<float>();

            // Only the first count starts at 1; sections 2 and 3 may be set to 0 pieces.
            Sec1Count.SetChoices(ChoiceHelper.GetIntegerChoices(1, 10));
            Sec1Range.SetChoices(ChoiceHelper.GetMeasureChoices(24, 48, 6));

            Sec2Count.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
            Sec2Range.SetChoices(ChoiceHelper.GetMeasureChoices(24, 48, 6));

            Sec3Count.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
            Sec3Range.SetChoices(ChoiceHelper.GetMeasureChoices(24, 48, 6));

            Sec1Count.ValueChanged += Update;
            Sec2Count.ValueChanged += Update;
            Sec3Count.ValueChanged += Update;

            Sec1Range.ValueChanged += Update;
            Sec2Range.ValueChanged += Update;
            Sec3Range.ValueChanged += Update;


            // No PropertyChanged subscribers can exist yet inside the constructor, so this first
            // run only sets visibility and the initial clearing of the third count.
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
            // The six assignments below may each trigger Update; the hook is kept off during them
            // and restored after.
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
            BeforeUpdate?.Invoke();

            //Section
            if (Sec2Count.Value > 0)
            {
                Sec2Range.Visible = true;
                Sec3Count.Visible = true;
                // A third section with zero pieces gets null rather than false for its size's
                // visibility.
                Sec3Range.Visible = (Sec3Count.Value > 0) ? true : (bool?)null;
            }
            else
            {
                // No second section means no third, so its count is reset to 0, which may raise
                // ValueChanged and run Update again.
                Sec3Count.Value = 0;
                Sec2Range.Visible = null;
                Sec3Count.Visible = null;
                Sec3Range.Visible = null;
            }

            // Bindings re-read Measure after every change, including changes made through
            // SetCarriageLength.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Measure)));
        }
    }
}
