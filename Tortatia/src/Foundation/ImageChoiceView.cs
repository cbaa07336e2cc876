/*
 * Pairs a label with a button that shows the description of the current Value. Clicking the button
 * opens an ImageChooserView in a confirmation window so one of Choices can be picked. Values are
 * matched to choices with Equals on IChoice.Value, and the description and image come from the
 * matching choice. The chooser iterates Choices, so SetChoices must have been called before the
 * button is clicked.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Foundation.Windows;

namespace Foundation {
    public class ImageChoiceView<T> {
        public Button Button;
        public IList<IChoice> Choices;
        protected T InternalValue;
        public Label Label;

        public T Value {
            get => InternalValue;
            // Setting refreshes the button text, which is empty when no choice matches, and raises
            // ValueChanged.
            set {
                InternalValue = value;
                Button.Text = GetDescription(value);
                ValueChanged?.Invoke();
            }
        }
        public bool Visible {
            // Reads as visible when either of the two controls is.
            get => Label.Visible || Button.Visible;
            set {
                Label.Visible = value;
                Button.Visible = value;
            }
        }

        public ImageChoiceView() : this("") {
        }
        public ImageChoiceView(string title) {
            Label = new Label(title) { TextAlign = ContentAlignment.MiddleRight };
            Button = new Button() { TextAlign = ContentAlignment.MiddleLeft };
            Button.MinimumSize = new Size(24, 24);
            Button.Clicked += ButtonClicked;
        }
        public string GetDescription(T value) {
            var choice = GetChoice(value);
            if (choice != null) {
                return choice.Description;
            }
            return "";
        }
        public Image GetImage(T value) {
            return GetChoice(value)?.Image;
        }
        /// <summary>
        /// Both controls are hidden for an empty list. A value that still matches keeps its place,
        /// and only the button text is refreshed, with no event. Otherwise Value goes through its
        /// setter to default for an empty list, or to the first choice.
        /// </summary>
        public void SetChoices(IList<IChoice> choices) {
            Choices = choices;
            Label.Visible = Choices.Count > 0;
            Button.Visible = Choices.Count > 0;
            if (GetChoice(Value) != null) {
                Button.Text = GetDescription(Value);
                return;
            }
            if (Choices.Count == 0) {
                Value = default;
                return;
            }
            Value = (T)Choices[0].Value;
        }
        public event ChangeHandler ValueChanged;

        private void ButtonClicked() {
            var c = new ImageChooserView<T>(this);
            // The grid's value is read back only when the confirmation returns true.
            if (!ConfirmationView.ShowWindow("Choices", c, 600, 400)) {
                return;
            }
            Value = (T)c.gridChoices.Value;
            ValueChanged?.Invoke();
        }
        private IChoice GetChoice(T value) {
            return Choices?.FirstOrDefault(choice => choice.Value.Equals(value));
        }
    }
}
