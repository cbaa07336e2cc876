/*
 * Persists the column order and visibility of an ExtDataGrid under a settings name, and restores
 * them. When the grid first loads, the behaviour records its declared layout as defaults, then
 * applies any saved layout from the shared UserSettings store, falling back to those defaults.
 * Each user column reorder saves the current layout. The grid's view model can also open a column
 * dialog through ConfigureColumns, whose result is applied and saved. Columns are matched by keys
 * made unique per grid, so saved settings survive header changes and duplicate keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Foundation.Windows;
using Microsoft.Xaml.Behaviors;
using Tortatia.RentaVio;

namespace Tortatia.MoDraw.Wpf.Controls
{
    public class DataGridColumnLayoutBehaviour : Behavior<ExtDataGrid>
    {
        /// <summary>
        /// Serializable entry of a saved layout: a column key, its display position and whether the
        /// user sees it.
        /// </summary>
        public class ColumnSetting
        {
            public string Key { get; set; }
            public int Order { get; set; }
            public bool Visible { get; set; }
        }

        public static readonly DependencyProperty SettingProperty = DependencyProperty.RegisterAttached("SettingName", typeof(string), typeof(DataGridColumnLayoutBehaviour));
        public string SettingName
        {
            get { return (string)GetValue(SettingProperty); }
            set { SetValue(SettingProperty, value); }
        }

        /// <summary>
        /// Static, so every instance of this behaviour reads and writes one settings store, kept
        /// apart by SettingName.
        /// </summary>
        public static readonly UserSettings UserSettings = new UserSettings();
        /// <summary>
        /// Layout captured on the first load before any saved layout is applied; it stays fixed
        /// afterwards and is what the dialog offers as defaults.
        /// </summary>
        private List<ColumnSetting> _Defaults;

        protected override void OnAttached()
        {
            AssociatedObject.Loaded += AssociatedObjectLoaded;
            AssociatedObject.ColumnReordered += AssociatedObjectColumnReordered;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.Loaded -= AssociatedObjectLoaded;
            AssociatedObject.ColumnReordered -= AssociatedObjectColumnReordered;
        }


        private void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            if (!(sender is ExtDataGrid grid) || String.IsNullOrEmpty(SettingName)) return;
            if (grid.ViewModel != null) grid.ViewModel.ConfigureColumnsEvent = ConfigureColumns;
            // Loaded can fire again when the grid is re-shown; returning here keeps the original
            // defaults and stops the saved layout being reapplied over live changes.
            if (_Defaults != null) return;
            _Defaults = GetLayout(grid);
            ApplyLayout(grid, UserSettings.GetValue(SettingName, _Defaults));
        }

        private void AssociatedObjectColumnReordered(object sender, DataGridColumnEventArgs e)
        {
            if (!(sender is ExtDataGrid grid) || String.IsNullOrEmpty(SettingName)) return;
            UserSettings.SetValue(SettingName, GetLayout(grid));
        }


        private void ConfigureColumns()
        {
            var grid = AssociatedObject;
            var viewModel = new ColumnLayoutViewModel();
            // Passes the current layout and the default layout; if the grid never loaded with a
            // setting name, the current layout serves as both.
            viewModel.Initialize(GetColumns(GetLayout(grid), grid), GetColumns(_Defaults ?? GetLayout(grid), grid));
            if (!UIService.OpenWindow(viewModel)) return;
            ApplyLayout(grid, GetLayout(viewModel.Columns));
            UserSettings.SetValue(SettingName, GetLayout(grid));
        }


        /// <summary>
        /// Builds one key per column, in grid.Columns order, adding "#n" to repeats. Keys A, A, A
        /// become A, A#2, A#3, because the loop keeps raising the suffix until the name is unused.
        /// </summary>
        private static List<string> GetKeys(ExtDataGrid grid)
        {
            var result = new List<string>();
            foreach (var item in grid.Columns)
            {
                var s = ExtDataGrid.GetColumnKey(item);
                var temp = s;
                var suffix = 1;
                while (result.Contains(temp))
                {
                    suffix++;
                    temp = String.Format("{0}#{1}", s, suffix);
                }
                result.Add(temp);
            }
            return result;
        }

        /// <summary>
        /// Keys are taken by collection index, while the list is sorted by DisplayIndex, so the
        /// result is in on-screen order.
        /// </summary>
        private static List<ColumnSetting> GetLayout(ExtDataGrid grid)
        {
            var keys = GetKeys(grid);
            return grid.Columns
                .Select((column, index) => new ColumnSetting
                {
                    Key = keys[index],
                    Order = column.DisplayIndex,
                    Visible = ColumnLayout.GetIsUserVisible(column)
                })
                .OrderBy(x => x.Order)
                .ToList();
        }

        /// <summary>
        /// Here the order comes from the position in the dialog list, not from any stored value.
        /// </summary>
        private static List<ColumnSetting> GetLayout(IEnumerable<ColumnLayoutViewModel.Column> columns)
        {
            return columns.Select((column, index) => new ColumnSetting
            {
                Key = column.Key,
                Order = index,
                Visible = column.Visible
            }).ToList();
        }

        /// <summary>
        /// Saved entries whose key no longer matches a grid column are dropped, so an old setting
        /// cannot refer to a removed column.
        /// </summary>
        private static List<ColumnLayoutViewModel.Column> GetColumns(IEnumerable<ColumnSetting> layout, ExtDataGrid grid)
        {
            var headers = GetHeaders(grid);
            return layout
                .OrderBy(x => x.Order)
                .Where(x => headers.ContainsKey(x.Key))
                .Select(x => new ColumnLayoutViewModel.Column
                {
                    Key = x.Key,
                    Header = headers[x.Key],
                    Visible = x.Visible
                })
                .ToList();
        }

        private static Dictionary<string, string> GetHeaders(ExtDataGrid grid)
        {
            var keys = GetKeys(grid);
            return grid.Columns
                .Select((column, index) => new { Key = keys[index], Header = GetHeader(column) })
                .ToDictionary(x => x.Key, x => x.Header);
        }

        /// <summary>
        /// A two-line header "Net\r\nAmount" becomes "Net / Amount". A header that is blank after
        /// trimming falls back to the column key, so the dialog never shows an empty name.
        /// </summary>
        private static string GetHeader(DataGridColumn column)
        {
            var result = String.Format("{0}", column.Header)
                .Replace("\r", "")
                .Replace("\n", " / ")
                .Trim();
            return String.IsNullOrEmpty(result) ? ExtDataGrid.GetColumnKey(column) : result;
        }


        private static void ApplyLayout(ExtDataGrid grid, IList<ColumnSetting> layout)
        {
            if (layout == null) return;
            var columns = GetKeys(grid).Select((key, index) => new { Key = key, Column = grid.Columns[index] }).ToDictionary(x => x.Key, x => x.Column);
            var i = 0;
            // Matching columns get display indexes 0, 1, 2 in setting order, skipping keys with no
            // column; unlisted columns are not touched here.
            foreach (var item in layout.OrderBy(x => x.Order))
            {
                if (columns.TryGetValue(item.Key, out var column))
                {
                    column.DisplayIndex = i++;
                    ColumnLayout.SetIsUserVisible(column, item.Visible);
                }
            }
        }
    }
}
