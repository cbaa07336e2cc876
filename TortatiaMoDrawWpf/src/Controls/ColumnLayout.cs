using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Tortatia.MoDraw.Wpf.Controls
{
    /// <summary>
    /// Provide a set of Attached DependencyProperty for DataGridColumn
    /// </summary>
    public static class ColumnLayout
    {
        /// <summary>
        /// Attached DependencyProperty for ability to choose a column visibility from
        /// user choice.
        /// </summary>
        public static readonly DependencyProperty IsUserVisibleProperty =
            DependencyProperty.RegisterAttached("IsUserVisible", typeof(bool),
                typeof(ColumnLayout),
                new PropertyMetadata(true, VisibilityChanged));

        /// <summary>
        /// Attached DependencyProperty for ability to choose a column visibility from
        /// automatic choice.
        /// </summary>
        public static readonly DependencyProperty IsAutoVisibleProperty =
            DependencyProperty.RegisterAttached("IsAutoVisible", typeof(bool),
                typeof(ColumnLayout),
                new PropertyMetadata(true, VisibilityChanged));

        /// <summary>
        /// Both flags default to true, so a column is hidden only when one of them is set to false.
        /// </summary>
        static public bool GetIsUserVisible(DependencyObject element)
        {
            return (bool)element.GetValue(IsUserVisibleProperty);
        }

        static public void SetIsUserVisible(DependencyObject element, bool value)
        {
            element.SetValue(IsUserVisibleProperty, value);
        }

        static public bool GetIsAutoVisible(DependencyObject element)
        {
            return (bool)element.GetValue(IsAutoVisibleProperty);
        }

        static public void SetIsAutoVisible(DependencyObject element, bool value)
        {
            element.SetValue(IsAutoVisibleProperty, value);
        }

        /// <summary>
        /// Callback that compute a DataGridColumn visibility from the values of
        /// IsUserVisible and IsAutoVisible properties.
        /// </summary>
        private static void VisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Attaching these properties to anything other than a DataGridColumn has no effect.
            var column = d as DataGridColumn;
            if (column == null)
                return;

            // Visible only when both the user and the automatic rule allow it; either one set to
            // false collapses the column.
            bool visible = GetIsUserVisible(column) && GetIsAutoVisible(column);
            column.Visibility = (visible) ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
