/*
 * Holds one bindable value with its list of choices, a text filter over those choices, and
 * visibility, enabled, title and background state. Each setter ignores unchanged values. Otherwise
 * it raises its own Action event at once and then a PropertyChanged notification; for Title, Value
 * and Background that notification is handed to UIService.InvokeMainAsync. Value is read through
 * the choice list, so when choices exist it always resolves to one of them. Controls built in
 * DataViewModelExtension subscribe to the Action events.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Foundation;
using Foundation.Windows;

namespace Tortatia.Products.Shared
{
	public class DataViewModel<T> : INotifyPropertyChanged, IDataViewModel
	{
		public event PropertyChangedEventHandler PropertyChanged;
		public event Action ValueChanged;
		public event Action ChoicesChanged;
		public event Action VisibilityChanged;
		public event Action EnabledChanged;
		public event Action BackgroundChanged;
		public event Action TitleChanged;

		public ObservableCollection<Choice<T>> Choices { get; }
		public ObservableCollection<Choice<T>> FilteredChoices { get; }
		public string Filter { get => CurrentFilter; set { if (Equals(CurrentFilter, value)) { return; } CurrentFilter = value; UpdateFilteredChoices(); PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Filter))); } }
		public bool? Visible { get => CurrentVisible; set { if (Equals(CurrentVisible, value)) { return; } CurrentVisible = value; VisibilityChanged?.Invoke(); PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Visible))); } }
		public bool Enabled { get => CurrentEnabled; set { if (Equals(CurrentEnabled, value)) { return; } CurrentEnabled = value; EnabledChanged?.Invoke(); PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Enabled))); } }
		public string Title { get => CurrentTitle; set { if (Equals(CurrentTitle, value)) { return; } CurrentTitle = value; TitleChanged?.Invoke(); UIService.InvokeMainAsync(() => { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Title))); }); } }
		/// <summary>
		/// With choices present, a stored value not among them reads as the first choice: choices 1
		/// and 2 with stored 5 read as 1. The setter compares against the stored value, so writing
		/// 1 then still stores and notifies.
		/// </summary>
		public T Value { get => Choices.Count == 0 ? CurrentValue : Choices.Select(x => x.Value).Contains(CurrentValue) ? CurrentValue : Choices.First().Value; set { if (Equals(CurrentValue, value)) { return; } CurrentValue = value; ValueChanged?.Invoke(); UIService.InvokeMainAsync(() => { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Value))); PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Description))); PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Image))); }); } }
		/// <summary>
		/// Null when no choice matches the current Value.
		/// </summary>
		public string Description => Choices.Where(x => x.Value.Equals(Value)).FirstOrDefault()?.Description ?? default;
		public Image Image => Choices.Where(x => x.Value.Equals(Value)).FirstOrDefault()?.Image ?? default;
		public string Background { get => CurrentBackground; set { if (Equals(CurrentBackground, value)) { return; } CurrentBackground = value; BackgroundChanged?.Invoke(); UIService.InvokeMainAsync(() => { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Background))); }); } }

		private T CurrentValue;
		private bool? CurrentVisible;
		private bool CurrentEnabled;
		private string CurrentTitle;
		private string CurrentFilter;
		private const string DefaultBackground = "Transparent";
		private string CurrentBackground = DefaultBackground;

		public DataViewModel()
		{
			// Set through the setters so that both start true; the backing field for Visible
			// starts as null.
			Visible = true;
			Enabled = true;
			Choices = new ObservableCollection<Choice<T>>();
			FilteredChoices = new ObservableCollection<Choice<T>>();
		}

		/// <summary>
		/// Replaces the whole list and then refilters, since the current filter must be reapplied
		/// to the new entries. It re-announces Value because its effective result depends on the
		/// list.
		/// </summary>
		public void SetChoices(System.Collections.Generic.IEnumerable<Choice<T>> choices)
		{
			Choices.Clear();
			foreach (var choice in choices)
			{
				Choices.Add(choice);
			}
			UpdateFilteredChoices();
			ChoicesChanged?.Invoke();
			UIService.InvokeMainAsync(() => {
				PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Value)));
				PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Description)));
			});
		}

		private void UpdateFilteredChoices()
		{
			FilteredChoices.Clear();
			foreach (var choice in Choices.Where(Matches))
			{
				FilteredChoices.Add(choice);
			}
		}

		/// <summary>
		/// A blank or whitespace filter keeps every choice. Otherwise the current value is always
		/// kept, and other choices match when their description contains the trimmed text, ignoring
		/// case, so the filter ' ab ' keeps 'Tab'. A null description never matches.
		/// </summary>
		private bool Matches(Choice<T> choice)
		{
			var text = CurrentFilter?.Trim();
			if (string.IsNullOrEmpty(text))
			{
				return true;
			}
			if (Equals(choice.Value, Value))
			{
				return true;
			}
			return choice.Description?.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
		}

		/// <summary>
		/// Copies the title, the effective value and the same Choice objects; filter, visibility,
		/// enabled state and background start at their defaults. Value is set while the clone has
		/// no choices, so it is stored as given.
		/// </summary>
		public DataViewModel<T> Clone()
		{
			var clone = new DataViewModel<T>
			{
				Title = this.Title,
				Value = this.Value
			};
			clone.SetChoices(this.Choices);
			return clone;
		}

		object IDataViewModel.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Sources of another type are ignored.
		/// </summary>
		void IDataViewModel.CopyValue(object source)
		{
			if(source is DataViewModel<T> model)
			{
				Value = model.Value;
			}
		}
	}
}
