/*
 * Backs a dialog for ordering columns and switching their visibility. Initialize loads the current
 * columns and a default list. Move and the up/down commands reorder Columns in place, the
 * show/hide commands set Visible on every column, and Reset rebuilds order and visibility from the
 * defaults. Whether the up/down commands can run depends on the selected column's index, so each
 * change to the selection or the order raises their CanExecuteChanged. Accept and Cancel close the
 * window through UIService, passing true or false.
 */
using Foundation;
using Foundation.Windows;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;


namespace Tortatia.MoDraw
{

	public class ColumnLayoutViewModel : NotifyObject
	{
		/// <summary>
		/// Set by Initialize and read only by Reset: these Column objects supply the default key
		/// order and the default Visible values.
		/// </summary>
		List<Column> _Defaults = new List<Column>();

		public string Title { get; }

		public string Message { get; }

		public ObservableCollection<Column> Columns { get; }

		Column _SelectedColumn;
		public Column SelectedColumn
		{
			get
			{
				return _SelectedColumn;
			}

			set
			{
				_SelectedColumn = value;
				NotifyProperties("SelectedColumn");
				// Whether up/down can run depends on the selection, so both commands must
				// re-query.
				UpdateCommands();
			}
		}

		public DelegateCommand MoveUpCommand { get; }

		public DelegateCommand MoveDownCommand { get; }

		public DelegateCommand ShowAllCommand { get; }

		public DelegateCommand HideAllCommand { get; }

		public DelegateCommand ResetCommand { get; }

		public DelegateCommand AcceptCommand { get; }

		public DelegateCommand CancelCommand { get; }

		public ColumnLayoutViewModel()
		{
			Title = Globalization.GetText("ColumnLayout.Title");
			Message = Globalization.GetText("ColumnLayout.Message");
			Columns = new ObservableCollection<Column>();
			MoveUpCommand = new DelegateCommand(MoveUp, CanMoveUp);
			MoveDownCommand = new DelegateCommand(MoveDown, CanMoveDown);
			ShowAllCommand = new DelegateCommand(ShowAll);
			HideAllCommand = new DelegateCommand(HideAll);
			ResetCommand = new DelegateCommand(Reset);
			AcceptCommand = new DelegateCommand(Accept);
			CancelCommand = new DelegateCommand(Cancel);
		}

		public void Initialize(IEnumerable<Column> columns, IEnumerable<Column> defaults)
		{
			// Copied into a new list, so later changes to the caller's sequence don't alter what
			// Reset restores.
			_Defaults = defaults.ToList();
			Columns.Clear();

			foreach (var column in columns)
			{
				Columns.Add(column);
			}

			// Null when columns is empty, which leaves both move commands unable to run.
			SelectedColumn = Columns.FirstOrDefault();
			NotifyAll();
		}

		public void Move(int fromIndex, int toIndex)
		{
			// Out-of-range or equal indexes return without change. For example, MoveUp on the
			// first column asks for 0 to -1 and does nothing.
			if (fromIndex < 0 || fromIndex >= Columns.Count)
			{
				return;
			}

			if (toIndex < 0 || toIndex >= Columns.Count)
			{
				return;
			}

			if (fromIndex == toIndex)
			{
				return;
			}

			Columns.Move(fromIndex, toIndex);
			UpdateCommands();
		}

		private bool CanMoveUp()
		{
			// IndexOf returns -1 for a null or absent selection, so moving up is refused then;
			// CanMoveDown refuses the same case through its index >= 0 test.
			return Columns.IndexOf(SelectedColumn) > 0;
		}

		private bool CanMoveDown()
		{
			var index = Columns.IndexOf(SelectedColumn);
			return index >= 0 && index < Columns.Count - 1;
		}

		private void MoveUp()
		{
			var index = Columns.IndexOf(SelectedColumn);
			Move(index, index - 1);
		}

		private void MoveDown()
		{
			var index = Columns.IndexOf(SelectedColumn);
			Move(index, index + 1);
		}

		private void ShowAll()
		{
			foreach (var column in Columns)
			{
				column.Visible = true;
			}
		}

		private void HideAll()
		{
			foreach (var column in Columns)
			{
				column.Visible = false;
			}
		}

		private void Reset()
		{
			var selected = SelectedColumn;
			// Keyed by Key so the existing Column objects are reused; duplicate keys make
			// ToDictionary throw before Columns is cleared.
			var columns = Columns.ToDictionary(x => x.Key);
			Columns.Clear();

			// The order follows the defaults. Current columns whose Key is not in the defaults are
			// dropped, and default keys with no current column are skipped.
			foreach (var defaultColumn in _Defaults)
			{
				Column column;

				if (columns.TryGetValue(defaultColumn.Key, out column))
				{
					column.Visible = defaultColumn.Visible;
					Columns.Add(column);
				}
			}

			// Keeps the previous selection if it survived the rebuild, otherwise falls back to the
			// first column, or null.
			SelectedColumn = Columns.Contains(selected) ? selected : Columns.FirstOrDefault();
		}

		private void Accept()
		{
			UIService.CloseWindow(this, true);
		}

		private void Cancel()
		{
			UIService.CloseWindow(this, false);
		}

		private void UpdateCommands()
		{
			MoveUpCommand.RaiseCanExecuteChanged();
			MoveDownCommand.RaiseCanExecuteChanged();
		}

		public class Column : NotifyObject
		{
			public string Key { get; set; }

			public string Header { get; set; }

			bool _Visible;
			public bool Visible
			{
				get
				{
					return _Visible;
				}

				set
				{
					_Visible = value;
					NotifyProperties("Visible");
				}
			}
		}
	}
}
