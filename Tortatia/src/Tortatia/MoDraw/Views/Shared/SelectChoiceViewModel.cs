/*
 * A generic view model for a dialog that picks one value from labeled choices. Items are filled
 * with AddItem after construction. SelectedValue and SelectedChoice are two views of the same
 * stored value. Save and Cancel close the window through UIService with a true or false result.
 */
using Foundation;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Tortatia.MoDraw.Views.Shared
{
    public class SelectChoiceViewModel<T> : INotifyPropertyChanged
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public DelegateCommand SaveCommand { get; }
        public DelegateCommand CancelCommand { get; }
        public ObservableCollection<Choice> Items { get; }

        private T _SelectedValue;

        /// <summary>
        /// Both notifications are raised because SelectedChoice is computed from the stored value,
        /// so a bound list updates together with any binding on the value.
        /// </summary>
        public T SelectedValue
        {
            get => _SelectedValue;
            set
            {
                _SelectedValue = value;
                this.OnPropertyChanged(nameof(SelectedValue));
                this.OnPropertyChanged(nameof(SelectedChoice));
            }
        }

        public Choice SelectedChoice
        {
            // Looks for a choice by reference identity first, then falls back to object.Equals.
            // Value types are boxed separately on each side, so the first test can only succeed
            // for reference types or when both values are null; value types are matched by the
            // Equals pass. If several choices match, the first one wins. No match gives null.
            get => Items.FirstOrDefault(choice => (object)choice.Value == (object)_SelectedValue)
                         ??
                   Items.FirstOrDefault(choice => object.Equals(choice.Value, _SelectedValue));
            // Setting a null choice stores default(T).
            set => SelectedValue = value == null ? default(T) : value.Value;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public SelectChoiceViewModel()
        {
            this.SaveCommand = new DelegateCommand(this.Save);
            this.CancelCommand = new DelegateCommand(this.Cancel);

            this.Items = new ObservableCollection<Choice>();
        }

        public void AddItem(T value, string description)
        {
            this.Items.Add(new Choice { Value = value, Description = description });
        }

        private void Save()
        {
            Foundation.Windows.UIService.CloseWindow(this, true);
        }

        private void Cancel()
        {
            Foundation.Windows.UIService.CloseWindow(this, false);
        }

        protected void OnPropertyChanged(string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public class Choice
        {
            public T Value { get; set; }
            public string Description { get; set; }
        }
    }
}
