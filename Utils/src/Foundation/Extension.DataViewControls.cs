/*
 * Binds DataView values to platform controls. Each helper builds a control from the view's current
 * state and subscribes to the view's change events so later changes reach the control. Editable
 * controls also write the user's edits back into the view's Value. The CustomView helpers pair a
 * data control with a second check box bound to the view's Custom flag, and call Update whenever
 * that box changes. Subscriptions are never removed, so each view's events hold its controls for
 * as long as the view lives.
 */
using Foundation.Windows;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Foundation
{
    public static partial class Extension
    {
        /// <summary>
        /// Two-way binding: the first three handlers copy value, visibility and enabled state from
        /// the view to the box, and the last copies a user toggle back into the view's Value.
        /// </summary>
        public static CheckBox CreateCheckBox(this DataView<bool> dataView, string title)
        {
            CheckBox checkBox = new CheckBox(title)
            {
                Checked = dataView.Value,
                Visible = dataView.Visible,
                Enabled = dataView.Enabled
            };

            dataView.ValueChanged += () =>
            {
                checkBox.Checked = dataView.Value;
            };
            dataView.VisibleChanged += () =>
            {
                checkBox.Visible = dataView.Visible;
            };
            dataView.EnabledChanged += () =>
            {
                checkBox.Enabled = dataView.Enabled;
            };
            checkBox.ValueChanged += () =>
            {
                dataView.Value = checkBox.Checked;
            };
            return checkBox;
        }

        /// <summary>
        /// Subscribes first and then applies the rule once, so the current choices take effect
        /// without waiting for a change.
        /// </summary>
        public static void AutoVisibilityFromChoices(this DataView<bool> dataView)
        {
            dataView.ChoicesChanged += () =>
            {
                SetVisibilityFromChoices(dataView);
            };
            SetVisibilityFromChoices(dataView);
        }

        /// <summary>
        /// Maps the number of choices to the control's state. With none it is hidden, disabled and
        /// false. With one it is shown but locked to that choice's value. With two it is shown and
        /// editable, and the value is left alone. Any other count matches no case and changes
        /// nothing.
        /// </summary>
        static void SetVisibilityFromChoices(this DataView<bool> dataView)
        {
            IList<IChoice> choices = dataView.GetChoices();
            var firstChoice = choices.FirstOrDefault();
            // The first choice's value is unboxed as bool, so choices for a bool view must hold
            // bool values.
            var firstChoiceValue = (firstChoice != null) ? (bool)firstChoice.Value : false;
            int count = choices.Count();
            switch (count)
            {
                case 0:
                    dataView.Visible = false;
                    dataView.Enabled = false;
                    dataView.Value = false;
                    break;
                case 1:
                    dataView.Visible = true;
                    dataView.Enabled = false;
                    dataView.Value = firstChoiceValue;
                    break;
                case 2:
                    dataView.Visible = true;
                    dataView.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Uses the view's own Title as the box text.
        /// </summary>
        public static CheckBox CreateCheckBox(this DataView<bool> dataView)
        {
            return CreateCheckBox(dataView, dataView.Title);
        }

        /// <summary>
        /// The flag box gets empty text and has its Custom property set. Update runs on each toggle
        /// and once before returning, so the CustomView matches the flag from the start.
        /// </summary>
        public static CustomView<bool> CreateCheckBox(this CustomView<bool> customView, string title)
        {
            customView.CustomCheckBox = CreateCheckBox(customView.Custom, "");
            customView.CustomCheckBox.Custom = true;
            customView.Control = CreateCheckBox(customView.Data, title);
            customView.CustomCheckBox.ValueChanged += customView.Update;
            customView.Update();
            return customView;
        }

        public static CustomView<T> CreateComboBox<T>(this CustomView<T> customView, string title = "")
        {
            customView.CustomCheckBox = CreateCheckBox(customView.Custom, "");
            customView.CustomCheckBox.Custom = true;
            // The label text is the title followed by " :", so "Width" gives "Width :"; with the
            // default empty title it is just " :".
            customView.Label = new Label($"{title} :");
            customView.Control = CreateComboBox(customView.Data);
            customView.CustomCheckBox.ValueChanged += customView.Update;
            customView.Update();
            return customView;
        }

        /// <summary>
        /// The text is the view's Title at creation and is not refreshed later; only visibility and
        /// enabled state follow the view.
        /// </summary>
        public static Label CreateLabel<T>(this DataView<T> dataView)
        {
            Label label = new Label(dataView.Title)
            {
                TextAlign = ContentAlignment.MiddleRight,
                Visible = dataView.Visible,
                Enabled = dataView.Enabled
            };
            dataView.VisibleChanged += () =>
            {
                label.Visible = dataView.Visible;
            };
            dataView.EnabledChanged += () =>
            {
                label.Enabled = dataView.Enabled;
            };
            return label;
        }

        /// <summary>
        /// Same as CreateLabel but keeps the label's default text alignment.
        /// </summary>
        public static Label CreateLabelLeftAlign<T>(this DataView<T> dataView)
        {
            Label label = new Label(dataView.Title)
            {
                Visible = dataView.Visible,
                Enabled = dataView.Enabled
            };
            dataView.VisibleChanged += () =>
            {
                label.Visible = dataView.Visible;
            };
            dataView.EnabledChanged += () =>
            {
                label.Enabled = dataView.Enabled;
            };
            return label;
        }

        /// <summary>
        /// The list takes the view's choices, value, visibility and enabled state when it is made,
        /// and follows each later change; picking a choice sets the view's value.
        /// </summary>
        public static ComboBox CreateComboBox<T>(this DataView<T> dataView)
        {
            ComboBox comboBox = new ComboBox
            {
                Visible = dataView.Visible,
                Enabled = dataView.Enabled
            };
            {
                dataView.ValueChanged += delegate () { comboBox.SelectedValue = dataView.Value; };
                dataView.ChoicesChanged += delegate ()
                {
                    // The list is handed over before reselecting, so the view's value is looked up
                    // among the new choices.
                    comboBox.SetChoices(dataView.GetChoices());
                    comboBox.SelectedValue = dataView.Value;
                };
                dataView.VisibleChanged += delegate () { comboBox.Visible = dataView.Visible; };
                dataView.EnabledChanged += delegate () { comboBox.Enabled = dataView.Enabled; };
                // The selection is cast back to T, so every choice value must be a T.
                comboBox.ValueChanged += delegate () { dataView.Value = (T)comboBox.SelectedValue; };
            };
            // The initial fill runs after all handlers are attached, in the same order as on a
            // choices change.
            comboBox.SetChoices(dataView.GetChoices());
            comboBox.SelectedValue = dataView.Value;
            return comboBox;
        }

        public static Label CreateMeasure(this DataView<float> dataView)
        {
            // One-way: only the text follows the view's Value, formatted by
            // UnitSystem.Measure.Format; visibility and enabled state are not bound.
            Label label = new Label(UnitSystem.Measure.Format(dataView.Value));
            dataView.ValueChanged += delegate () { label.Text = UnitSystem.Measure.Format(dataView.Value); };
            return label;
        }
        /// <summary>
        /// Same as CreateMeasure but formatted with FormatBig.
        /// </summary>
        public static Label CreateMeasureBig(this DataView<float> dataView)
        {
            Label label = new Label(UnitSystem.Measure.FormatBig(dataView.Value));
            dataView.ValueChanged += delegate () { label.Text = UnitSystem.Measure.FormatBig(dataView.Value); };
            return label;
        }

        public static Label CreateValue(this DataView<int> dataView)
        {
            // Shows the integer as plain text and refreshes it on each value change; nothing is
            // written back.
            Label label = new Label($"{dataView.Value}");
            dataView.ValueChanged += delegate () { label.Text = $"{dataView.Value}"; };
            return label;
        }
    }
}
