/*
 * Serves as the row collection behind a grid, with a separate Selected collection and delegate
 * properties through which the model asks the view to act. The view assigns ConfigureColumnsEvent,
 * MakeVisibleEvent, SelectedItemChanged and SelectedItemsChanged. ConfigureColumns, MakeVisible,
 * SelectItem and SelectItems only invoke those delegates and do nothing while they are unassigned.
 * Removing rows through Exclude or Include leaves Selected untouched.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;


namespace Foundation
{
    public class DataGridViewModel<T> : ObservableCollection<T>, IDataGridViewModel
    {
        public DataGridViewModel()
        {
            Selected = new ObservableCollection<T>();
        }

        public ObservableCollection<T> Selected { get; }
        public IList SelectedItems => Selected;

        public Action ConfigureColumnsEvent { get; set; }
        public Action<object> MakeVisibleEvent { get; set; }
        public Action<object> SelectedItemChanged { get; set; }
        public Action<IEnumerable> SelectedItemsChanged { get; set; }

        private IReadOnlyCollection<string> _VisibleColumns;

        public IReadOnlyCollection<string> VisibleColumns
        {
            get => _VisibleColumns;
            // Raises VisibleColumnsChanged on every assignment, even when the same collection is
            // set again.
            set
            {
                _VisibleColumns = value;
                VisibleColumnsChanged?.Invoke();
            }
        }

        public event Action VisibleColumnsChanged;

        public void ConfigureColumns()
        {
            ConfigureColumnsEvent?.Invoke();
        }

        public void Exclude()
        {
            // Works on a copy of Selected, since each Remove raises CollectionChanged and its
            // handlers may change Selected while the loop runs.
            Exclude(Selected.ToList());
        }

        public void Exclude(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                Remove(item);
            }
        }

        /// <summary>
        /// Keeps only the selected rows by removing every row not in Selected; rows A, B and C with
        /// B selected leave just B.
        /// </summary>
        public void Include()
        {
            var toinclude = this.Except(Selected).ToList();
            foreach (var item in toinclude)
            {
                Remove(item);
            }
        }

        public void MakeVisible(T item)
        {
            MakeVisibleEvent?.Invoke(item);
        }

        /// <summary>
        /// Only asks the view to select the item; Selected itself is not changed here.
        /// </summary>
        public void SelectItem(T item)
        {
            SelectedItemChanged?.Invoke(item);
        }

        public void SelectItems(IEnumerable<T> items)
        {
            SelectedItemsChanged?.Invoke(items);
        }
    }
}
