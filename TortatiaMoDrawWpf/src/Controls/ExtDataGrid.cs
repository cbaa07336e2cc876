/*
 * Extends the WPF DataGrid with a context menu and a two-way link to a view model. The menu copies
 * the cell under the pointer, its row, its column or all rows to the clipboard as tab-separated
 * text, each with or without a header line, and can raise a column-configuration event on the view
 * model. The ViewModel property keeps selection in step both ways: grid selection changes are
 * copied into ViewModel.SelectedItems, and the view model's selection events replace the grid's
 * selection. Keys of visible columns are written to the view model on load and on every column
 * Visibility change, using listeners added in Loaded and removed in Unloaded. StatusText reports
 * item and selection counts after item, source or selection changes.
 */
namespace Tortatia.MoDraw.Wpf.Controls
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using System.Windows.Input;
	using System.Windows.Media;
	using Foundation;

	public class ExtDataGrid : DataGrid
	{
		/// <summary>
		/// The copy-cell item is not made through CreateMenuItem because its header carries the
		/// cell's text and is built on each opening.
		/// </summary>
		private readonly MenuItem _CopyCellMenuItem;

		private readonly MenuItem _ConfigureColumnsMenuItem;

		private readonly Separator _ConfigureColumnsSeparator;

		/// <summary>
		/// All copy entries and their separators, shown or collapsed together depending on whether
		/// the menu was opened over a cell.
		/// </summary>
		private readonly List<FrameworkElement> _CopyMenuItems;

		/// <summary>
		/// Text of the cell under the pointer, captured when the menu opens and put on the
		/// clipboard by the copy-cell item.
		/// </summary>
		private string _CellContent;

		/// <summary>
		/// Cell and row resolved by the last ProcessCellRow call; the copy line and copy column
		/// handlers read them, and the copy entries are visible only when both were found.
		/// </summary>
		private DataGridCell _SelectedCell;

		private DataGridRow _SelectedRow;

		/// <summary>
		/// Menu items paired with their localization keys; UpdateMenuHeaders rewrites each header
		/// from its key whenever the menu opens.
		/// </summary>
		private readonly List<KeyValuePair<MenuItem, string>> _LocalizedMenuItems = new List<KeyValuePair<MenuItem, string>>();

		/// <summary>
		/// View models whose events this grid has already subscribed to, so InitializeViewModel
		/// never subscribes twice; an entry is removed when the ViewModel property moves away from
		/// it.
		/// </summary>
		private readonly List<IDataGridViewModel> _InitializedViewModels = new List<IDataGridViewModel>();

		public ExtDataGrid()
		{
			ContextMenu = new ContextMenu();

			_CopyCellMenuItem   = new MenuItem();
			_CopyCellMenuItem.Click += CopyCellMenuItemOnClick;
			// Headers stay empty until UpdateMenuHeaders runs on the first menu opening.
			var copyLineMenuItem      = CreateMenuItem("DataGrid.CopyLine", CopyLineMenuItem_Click);
			var copyLineWithHeaderMenuItem = CreateMenuItem("DataGrid.CopyLineWithHeader", CopyLineWithHeaderMenuItem_Click);
			var copyColumnMenuItem      = CreateMenuItem("DataGrid.CopyColumn", CopyColumnMenuItem_Click);
			var copyColumnWithHeaderMenuItem = CreateMenuItem("DataGrid.CopyColumnWithHeader", CopyColumnWithHeaderMenuItem_Click);
			var copyAllMenuItem      = CreateMenuItem("DataGrid.CopyAll", CopyAllMenuItem_Click);
			var copyAllWithHeaderMenuItem = CreateMenuItem("DataGrid.CopyAllWithHeader", CopyAllWithHeaderMenuItem_Click);

			_ConfigureColumnsMenuItem = CreateMenuItem("DataGrid.Columns", ConfigureColumnsMenuItem_Click);

			_ConfigureColumnsSeparator = new Separator();
			// List order is the order the entries appear in the menu.
			_CopyMenuItems = new List<FrameworkElement>
			{
				_CopyCellMenuItem,
				new Separator(),
				copyLineMenuItem,
				copyLineWithHeaderMenuItem,
				new Separator(),
				copyColumnMenuItem,
				copyColumnWithHeaderMenuItem,
				new Separator(),
				copyAllMenuItem,
				copyAllWithHeaderMenuItem
			};

			foreach (var menuItem in _CopyMenuItems)
			{
				ContextMenu.Items.Add(menuItem);
			}

			// The configure entry follows the copy group; its separator is shown only when both
			// groups are visible.
			ContextMenu.Items.Add(_ConfigureColumnsSeparator);
			ContextMenu.Items.Add(_ConfigureColumnsMenuItem);

			// fallback for wpf to show selected lines...
			Resources.Add(SystemColors.InactiveSelectionHighlightBrushKey, SystemColors.HighlightBrush);
			Resources.Add(SystemColors.InactiveSelectionHighlightTextBrushKey, SystemColors.HighlightTextBrush);

			// Visibility listeners are attached per load and detached per unload, so an unloaded
			// grid does not keep reacting to column changes.
			Loaded   += OnLoaded;
			Unloaded += OnUnloaded;
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			// Listeners cover the columns present when the grid loads.
			foreach (var column in Columns)
			{
				ColumnVisibilityDescriptor.AddValueChanged(column, ColumnVisibilityChanged);
			}

			UpdateVisibleColumns();
		}

		private void OnUnloaded(object sender, RoutedEventArgs e)
		{
			foreach (var column in Columns)
			{
				ColumnVisibilityDescriptor.RemoveValueChanged(column, ColumnVisibilityChanged);
			}
		}

		private void ColumnVisibilityChanged(object sender, EventArgs e)
		{
			UpdateVisibleColumns();
		}

		private void UpdateVisibleColumns()
		{
			// InitializeViewModel also calls this, so the list is written by whichever happens
			// later: the load or the view model assignment.
			if (ViewModel == null || !IsLoaded)
			{
				return;
			}

			// Example: columns bound to "Name" and "Size.Width" plus a template column headed
			// "Notes", with "Size.Width" hidden, give ["Name", "Notes"].
			ViewModel.VisibleColumns = Columns.Where(x => x.Visibility == Visibility.Visible).Select(GetColumnKey).ToList();
		}

		public string StatusText
		{
			get => (string)GetValue(StatusTextProperty);
			set => SetValue(StatusTextProperty, value);
		}

		public IDataGridViewModel ViewModel
		{
			get => (IDataGridViewModel)GetValue(ViewModelProperty);
			set => SetValue(ViewModelProperty, value);
		}

		public ICommand EditCommand
		{
			get => (ICommand)GetValue(EditCommandProperty);
			set => SetValue(EditCommandProperty, value);
		}

		public object EditCommandParameter
		{
			get => GetValue(EditCommandParameterProperty);
			set => SetValue(EditCommandParameterProperty, value);
		}

		/// <summary>
		/// A new value runs ViewModelPropertyChanged, which moves event subscriptions from the old
		/// view model to the new one.
		/// </summary>
		public static readonly DependencyProperty ViewModelProperty =
			DependencyProperty.Register(
				"ViewModel",
				typeof(IDataGridViewModel),
				typeof(ExtDataGrid),
				new PropertyMetadata(ViewModelPropertyChanged));

		public static readonly DependencyProperty EditCommandProperty =
			DependencyProperty.Register(
				"EditCommand",
				typeof(ICommand),
				typeof(ExtDataGrid),
				new PropertyMetadata(null));

		public static readonly DependencyProperty EditCommandParameterProperty =
			DependencyProperty.Register(
				"EditCommandParameter",
				typeof(object),
				typeof(ExtDataGrid),
				new PropertyMetadata(null));

		public static readonly DependencyProperty StatusTextProperty = DependencyProperty.Register("StatusText", typeof(string), typeof(ExtDataGrid));

		private void ConfigureColumnsMenuItem_Click(object sender, RoutedEventArgs e)
		{
			var viewModel = ViewModel;

			// Does nothing without a view model or a handler; OnContextMenuOpening hides this item
			// in that case.
			viewModel?.ConfigureColumnsEvent?.Invoke();
		}

		/// <summary>
		/// The returned item is registered for localization; its header is filled in later by
		/// UpdateMenuHeaders, not here.
		/// </summary>
		private MenuItem CreateMenuItem(string key, RoutedEventHandler onClick)
		{
			var result = new MenuItem();
			result.Click += onClick;

			_LocalizedMenuItems.Add(new KeyValuePair<MenuItem, string>(result, key));

			return result;
		}

		private void Copy(bool withHeaders, IEnumerable<object> items, IList<DataGridColumn> columns)
		{
			var str = GetString(withHeaders, items, columns);
			Clipboard.SetDataObject(str);
		}

		private void CopyAll(bool withHeaders)
		{
			// Items follows the grid's current view, so rows come in displayed order; Columns
			// includes hidden columns, so they are copied too.
			var items   = Items.Cast<object>();
			var columns = Columns;

			Copy(withHeaders, items, columns);
		}

		private void CopyAllMenuItem_Click(object sender, RoutedEventArgs e)
		{
			CopyAll(false);
		}

		private void CopyAllWithHeaderMenuItem_Click(object sender, RoutedEventArgs e)
		{
			CopyAll(true);
		}

		private void CopyCellMenuItemOnClick(object sender, RoutedEventArgs routedEventArgs)
		{
			Clipboard.SetDataObject(_CellContent);
		}

		private void CopyColumnMenuItem_Click(object sender, RoutedEventArgs e)
		{
			var items   = Items.Cast<object>();
			// Every row, but only the column of the cell the menu was opened over.
			var columns = new List<DataGridColumn> {_SelectedCell.Column};

			Copy(false, items, columns);
		}

		private void CopyColumnWithHeaderMenuItem_Click(object sender, RoutedEventArgs e)
		{
			var items   = Items.Cast<object>();
			var columns = new List<DataGridColumn> {_SelectedCell.Column};

			Copy(true, items, columns);
		}

		private void CopyLineMenuItem_Click(object sender, RoutedEventArgs e)
		{
			// Only the row of the cell the menu was opened over, with every column.
			var items = new List<object> {_SelectedRow.Item};
			var columns = Columns;

			Copy(false, items, columns);
		}

		private void CopyLineWithHeaderMenuItem_Click(object sender, RoutedEventArgs e)
		{
			var items = new List<object> {_SelectedRow.Item};
			var columns = Columns;

			Copy(true, items, columns);
		}

		private static string GetColumnHeader(DataGridColumn column)
		{
			return column.Header.ToString();
		}

		private static DataGridCell GetDataGridCell(object source)
		{
			return GetAncestor<DataGridCell>(source);
		}

		private static DataGridRow GetDataGridRow(DataGridCell cell)
		{
			return GetAncestor<DataGridRow>(cell);
		}

		/// <summary>
		/// Climbs from the source to the nearest element of type T, using the visual parent for
		/// Visual and Visual3D and the logical parent for anything else, such as a Run inside a
		/// TextBlock. Returns null when the top is reached without a match.
		/// </summary>
		private static T GetAncestor<T>(object source) where T : DependencyObject
		{
			var current = source as DependencyObject;
			while (current != null && !(current is T))
			{
				current = current is Visual || current is System.Windows.Media.Media3D.Visual3D
					? VisualTreeHelper.GetParent(current)
					: LogicalTreeHelper.GetParent(current);
			}

			return current as T;
		}

		/// <summary>
		/// A single shared descriptor for DataGridColumn.Visibility, used to add and remove
		/// per-column change callbacks.
		/// </summary>
		private static readonly DependencyPropertyDescriptor ColumnVisibilityDescriptor =
			DependencyPropertyDescriptor.FromProperty(DataGridColumn.VisibilityProperty, typeof(DataGridColumn));

		/// <summary>
		/// Prefers the binding path, for example "Size.Width"; when it is null or empty, the header
		/// text is the key instead.
		/// </summary>
		public static string GetColumnKey(DataGridColumn column)
		{
			var value = GetPropertyName(column);
			if (!string.IsNullOrEmpty(value))
			{
				return value;
			}

			return $"{column.Header}";
		}

		/// <summary>
		/// Gives the path for bound and combo-box columns whose binding is a Binding, null when it
		/// is another binding type, and "" for all other column kinds such as template columns.
		/// </summary>
		private static string GetPropertyName(DataGridColumn column)
		{
			if (column is DataGridBoundColumn bound)
			{
				var binding = bound.Binding as Binding;

				return binding?.Path.Path;
			}

			if (column is DataGridComboBoxColumn comboBoxColumn)
			{
				var binding = comboBoxColumn.SelectedValueBinding as Binding;

				return binding?.Path.Path;
			}

			return "";
		}

		/// <summary>
		/// Follows a dotted path one property at a time through TypeDescriptor; a missing property
		/// or a null link turns the rest of the walk to null, which the interpolation turns into
		/// "". Example: "Size.Width" on an item whose Size is null gives "", and a column with an
		/// empty path gives "".
		/// </summary>
		private static string GetPropertyValue(object data, string boundPropertyName)
		{
			var names = boundPropertyName.Split('.');
			foreach (var name in names)
			{
				data = data == null ? null : TypeDescriptor.GetProperties(data)[name]?.GetValue(data);
			}

			return $"{data}";
		}

		/// <summary>
		/// One item, one column and no header, so the result has no tab or newline.
		/// </summary>
		private string GetString(DataGridRow row, DataGridCell cell)
		{
			var items = new List<object> {row.Item};
			var columns = new List<DataGridColumn> {cell.Column};

			return GetString(false, items, columns);
		}

		/// <summary>
		/// The header line comes first when requested, then one line per item with values in column
		/// order. propertyNames is a lazy query, so GetPropertyName runs again for each item.
		/// </summary>
		private string GetString(bool withHeaders, IEnumerable<object> items, IList<DataGridColumn> columns)
		{
			var groups      = new List<IEnumerable<string>>();
			var headers     = columns.Select(GetColumnHeader);
			var propertyNames = columns.Select(GetPropertyName);

			if (withHeaders)
			{
				groups.Add(headers);
			}

			groups.AddRange(
				items.Select(i => propertyNames.Select(x => GetPropertyValue(i, x))));

			return GetString(groups);
		}

		private static string GetString(IEnumerable<IEnumerable<string>> items)
		{
			// Example: ["Name","Size"], ["A","3"] gives "Name\tSize\nA\t3"; there is no trailing
			// newline, and no groups give "".
			var lines = items.Select(x => string.Join("\t", x)).ToList();

			return string.Join("\n", lines);
		}

		/// <summary>
		/// Subscribes once per view model, then applies its selection to the grid and publishes the
		/// visible columns.
		/// </summary>
		private void InitializeViewModel(IDataGridViewModel value)
		{
			if (_InitializedViewModels.Contains(value))
			{
				return;
			}

			_InitializedViewModels.Add(value);

			value.SelectedItemsChanged += ViewModel_SelectedItemsChanged;
			value.SelectedItemChanged  += ViewModel_SelectedItemChanged;
			value.MakeVisibleEvent     += ScrollIntoView;

			UpdateSelectionItems(value.SelectedItems);
			UpdateVisibleColumns();
		}

		protected override void OnContextMenuOpening(ContextMenuEventArgs e)
		{
			base.OnContextMenuOpening(e);

			var showCopyCell = false;

			// Headers are refreshed on every opening, so a change of language shows the next time
			// the menu opens.
			UpdateMenuHeaders();

			// The callback runs only when both a cell and its row are found above the clicked
			// element.
			ProcessCellRow(
				e.OriginalSource,
				() =>
				{
					_CellContent          = GetString(_SelectedRow, _SelectedCell);
					// The localized text is a format string whose {0} receives the cell text.
					_CopyCellMenuItem.Header = string.Format(Globalization.GetText("DataGrid.CopyCell"), _CellContent);
					showCopyCell          = true;
				});

			var showConfigureColumns = ViewModel?.ConfigureColumnsEvent != null;

			SetVisibility(_CopyMenuItems, showCopyCell ? Visibility.Visible : Visibility.Collapsed);
			_ConfigureColumnsSeparator.Visibility = showCopyCell && showConfigureColumns ? Visibility.Visible : Visibility.Collapsed;
			_ConfigureColumnsMenuItem.Visibility  = showConfigureColumns ? Visibility.Visible : Visibility.Collapsed;

			// With nothing to show, the whole menu is collapsed and does not appear.
			SetVisibility(showCopyCell || showConfigureColumns ? Visibility.Visible : Visibility.Collapsed);
		}

		/// <summary>
		/// Base is called first, then the status text is refreshed.
		/// </summary>
		protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			base.OnItemsChanged(e);
			UpdateStatus();
		}

		protected override void OnItemsSourceChanged(System.Collections.IEnumerable oldValue, System.Collections.IEnumerable newValue)
		{
			base.OnItemsSourceChanged(oldValue, newValue);
			UpdateStatus();
		}

		protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
		{
			base.OnMouseDoubleClick(e);

			// Runs only when CanExecute accepts the current parameter; the parameter is not
			// derived from the clicked row.
			if (EditCommand == null)
			{
				return;
			}

			if (EditCommand.CanExecute(EditCommandParameter))
			{
				EditCommand?.Execute(EditCommandParameter);
			}
		}

		protected override void OnSelectionChanged(SelectionChangedEventArgs e)
		{
			base.OnSelectionChanged(e);

			if (ViewModel == null)
			{
				return;
			}

			// The view model's collection is cleared and refilled, so it ends up matching the
			// grid's SelectedItems exactly.
			ViewModel.SelectedItems.Clear();
			foreach (var item in SelectedItems)
			{
				ViewModel.SelectedItems.Add(item);
			}

			UpdateStatus();
		}

		/// <summary>
		/// The cached cell and row are reset on every call, so values from an earlier opening are
		/// never reused.
		/// </summary>
		private void ProcessCellRow(object source, Action action)
		{
			_SelectedCell = GetDataGridCell(source);
			_SelectedRow  = null;

			if (_SelectedCell == null)
			{
				return;
			}

			_SelectedRow = GetDataGridRow(_SelectedCell);

			if (_SelectedRow == null)
			{
				return;
			}

			action();
		}

		/// <summary>
		/// Sets the visibility of the whole context menu; the static overload sets it on individual
		/// entries.
		/// </summary>
		private void SetVisibility(Visibility visibility)
		{
			if (ContextMenu == null)
			{
				return;
			}

			ContextMenu.Visibility = visibility;
		}

		private static void SetVisibility(IEnumerable<FrameworkElement> items, Visibility visibility)
		{
			foreach (var item in items)
			{
				item.Visibility = visibility;
			}
		}

		private void UpdateMenuHeaders()
		{
			foreach (var pair in _LocalizedMenuItems)
			{
				pair.Key.Header = Globalization.GetText(pair.Value);
			}
		}

		private void UpdateStatus()
		{
			// Example: 12 items with 3 selected gives "12 Items (3 selected)".
			StatusText = $"{Items.Count} Items ({SelectedItems.Count} selected)";
		}

		private void ViewModel_SelectedItemChanged(object item)
		{
			// Begin/End batch the clear and add into one SelectionChanged, which runs
			// OnSelectionChanged and copies the new selection back into ViewModel.SelectedItems.
			BeginUpdateSelectedItems();
			SelectedItems.Clear();
			SelectedItems.Add(item);
			EndUpdateSelectedItems();
		}

		private void ViewModel_SelectedItemsChanged(IEnumerable items)
		{
			UpdateSelectionItems(items);
		}

		/// <summary>
		/// Handlers on the previous view model are detached; a null new view model is then ignored.
		/// </summary>
		private static void ViewModelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var grid = d as ExtDataGrid;
			var viewModel = e.NewValue as IDataGridViewModel;

			if (grid != null && e.OldValue is IDataGridViewModel oldViewModel)
			{
				oldViewModel.SelectedItemsChanged -= grid.ViewModel_SelectedItemsChanged;
				oldViewModel.SelectedItemChanged  -= grid.ViewModel_SelectedItemChanged;
				oldViewModel.MakeVisibleEvent     -= grid.ScrollIntoView;
				grid._InitializedViewModels.Remove(oldViewModel);
			}

			if (viewModel == null)
			{
				return;
			}

			// The conditional call covers a d that is not an ExtDataGrid.
			grid?.InitializeViewModel(viewModel);
		}

		/// <summary>
		/// Replaces the grid's selection with items as one batched change; the resulting
		/// OnSelectionChanged then refills ViewModel.SelectedItems from the grid.
		/// </summary>
		private void UpdateSelectionItems(System.Collections.IEnumerable items)
		{
			BeginUpdateSelectedItems();
			SelectedItems.Clear();
			foreach (var item in items)
			{
				SelectedItems.Add(item);
			}

			EndUpdateSelectedItems();
		}
	}
}
