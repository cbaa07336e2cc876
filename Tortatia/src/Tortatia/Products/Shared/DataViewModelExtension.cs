/*
 * Turns DataViewModel instances into UI controls and keeps them in step by subscribing to the
 * model's Action events; check boxes and combo boxes also push user edits back into Value. Loops
 * between the two sides end because the Value setter returns early when the value is unchanged.
 * Subscriptions are never removed, so each control stays referenced by its model. It also converts
 * choices to and from the Foundation IChoice form and can derive a boolean model's visibility from
 * how many choices it has.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using Foundation.Windows;

namespace Tortatia.Products.Shared
{
	public static class DataViewModelExtension
	{
		public static IList<IChoice> GetChoices<T>(this DataViewModel<T> viewModel)
		{
			// Builds fresh Foundation.Choice copies of every choice, not only the filtered ones.
			return viewModel.Choices.Select(x => new Foundation.Choice(x.Value, x.Description, x.Image)).ToList<IChoice>();
		}
		public static void SetChoices<T>(this DataViewModel<T> viewModel, IEnumerable<IChoice> choices)
		{
			// The cast fails when an item's Value is not a T.
			viewModel.SetChoices(choices.Select(x => new Choice<T>((T)x.Value, x.Description, x.Image)));
		}
		public static Foundation.Windows.CheckBox CreateCheckBox(this DataViewModel<bool> dataView, string title)
		{
			// A null Visible is shown as visible.
			var checkBox = new Foundation.Windows.CheckBox(title)
			{
				Checked = dataView.Value,
				Visible = dataView.Visible ?? true,
				Enabled = dataView.Enabled
			};

			dataView.ValueChanged += () => {
				checkBox.Checked = dataView.Value;
			};
			dataView.VisibilityChanged += () => {
				checkBox.Visible = dataView.Visible ?? true;
			};
			dataView.EnabledChanged += () => {
				checkBox.Enabled = dataView.Enabled;
			};
			checkBox.ValueChanged += () => {
				dataView.Value = checkBox.Checked;
			};
			return checkBox;
		}
		/// <summary>
		/// Applies the rule now and again after every SetChoices.
		/// </summary>
		public static void AutoVisibilityFromChoices(this DataViewModel<bool> dataView)
		{
			dataView.ChoicesChanged += () => {
				SetVisibilityFromChoices(dataView);
			};
			SetVisibilityFromChoices(dataView);
		}
		private static void SetVisibilityFromChoices(this DataViewModel<bool> dataView)
		{
			var choices = GetChoices(dataView);
			var option = choices.FirstOrDefault();
			var defaultValue = (bool)(option?.Value ?? false);
			// No choices hides, disables and clears the box. One choice shows it locked to that
			// value, so a single true choice leaves it checked but read-only. Two choices free it,
			// and any other count leaves the state as it was.
			switch (choices.Count())
			{
				case 0:
					dataView.Visible = false;
					dataView.Enabled = false;
					dataView.Value = false;
					break;
				case 1:
					dataView.Visible = true;
					dataView.Enabled = false;
					dataView.Value = defaultValue;
					break;
				case 2:
					dataView.Visible = true;
					dataView.Enabled = true;
					break;
			}
		}

		public static Foundation.Windows.CheckBox CreateCheckBox(this DataViewModel<bool> dataView)
		{
			return dataView.CreateCheckBox(dataView.Title);
		}
		/// <summary>
		/// Binds a combo box both ways: it shows the view model's choices and value, follows its
		/// visibility and enabled state, and writes the selected value back.
		/// </summary>
		public static ComboBox CreateComboBox<T>(this DataViewModel<T> dataView)
		{
			var comboBox = new ComboBox
			{
				Visible = dataView.Visible ?? true,
				Enabled = dataView.Enabled
			};
			comboBox.SetChoices(dataView.GetChoices());
			comboBox.SelectedValue = dataView.Value;
			dataView.ValueChanged += () => {
				comboBox.SelectedValue = dataView.Value;
			};
			dataView.ChoicesChanged += () => {
				comboBox.SetChoices(dataView.GetChoices());
				// Reapplied after the list is rebuilt, as Value may now resolve to a different
				// choice.
				comboBox.SelectedValue = dataView.Value;
			};
			dataView.VisibilityChanged += () => {
				comboBox.Visible = dataView.Visible ?? true;
			};
			dataView.EnabledChanged += () => {
				comboBox.Enabled = dataView.Enabled;
			};
			comboBox.ValueChanged += () => {
				// The cast assumes the combo box holds values of type T.
				dataView.Value = (T)comboBox.SelectedValue;
			};
			return comboBox;
		}
		public static Label CreateLabel<T>(this DataViewModel<T> dataView)
		{
			// The text is taken once; later Title changes are not followed.
			var label = new Label(dataView.Title)
			{
				TextAlign =  System.Drawing.ContentAlignment.MiddleRight,
				Visible = dataView.Visible ?? true,
				Enabled = dataView.Enabled
			};
			dataView.VisibilityChanged += () =>
			{
				label.Visible = dataView.Visible ?? true;
			};
			dataView.EnabledChanged += () =>
			{
				label.Enabled = dataView.Enabled;
			};
			return label;
		}
		public static Label CreateLabelLeftAlign<T>(this DataViewModel<T> dataView)
		{
			// Same as CreateLabel but keeps the label's default alignment.
			var label = new Label(dataView.Title)
			{
				Visible = dataView.Visible ?? true,
				Enabled = dataView.Enabled
			};
			dataView.VisibilityChanged += () => {
				label.Visible = dataView.Visible ?? true;
			};
			dataView.EnabledChanged += () => {
				label.Enabled = dataView.Enabled;
			};
			return label;
		}
		public static Label CreateMeasure(this DataViewModel<float> dataView)
		{
			// One-way: the text is reformatted by Measure.Format on each value change.
			var label = new Label(Foundation.UnitSystem.Measure.Format(dataView.Value));
			dataView.ValueChanged += () =>
			{
				label.Text = Foundation.UnitSystem.Measure.Format(dataView.Value);
			};
			return label;
		}
		/// <summary>
		/// Like CreateMeasure, but formats with FormatBig.
		/// </summary>
		public static Label CreateMeasureBig(this DataView<float> dataView)
		{
			var label = new Label(Foundation.UnitSystem.Measure.FormatBig(dataView.Value));
			dataView.ValueChanged += () =>
			{
				label.Text = Foundation.UnitSystem.Measure.FormatBig(dataView.Value);
			};
			return label;
		}
		public static Label CreateValue(this DataView<int> dataView)
		{
			var label = new Label($"{dataView.Value}");
			dataView.ValueChanged += () =>
			{
				label.Text = $"{dataView.Value}";
			};
			return label;
		}
	}
}
