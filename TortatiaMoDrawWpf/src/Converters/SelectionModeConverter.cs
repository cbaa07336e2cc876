using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace Tortatia.MoDraw.Wpf.Converters
{
    /// <summary>
    /// Convertit une valeur booléenne en un valeur de DataGrid.SelectionMode.
    /// Si la valeur est vraie, alors la sélection peut être multiple (DataGridSelectionMode.Extended).
    /// Sinon, la sélection est simple (DataGridSelectionMode.Single).
    /// </summary>
    public class SelectionModeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-bool or null value throws on the cast.
            return (bool)value ? DataGridSelectionMode.Extended : DataGridSelectionMode.Single;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only Single and Extended map back to a bool.
            DataGridSelectionMode mode = (DataGridSelectionMode)value;

            switch (mode)
            {
                case DataGridSelectionMode.Single: return false;
                case DataGridSelectionMode.Extended: return true;
                // Any other mode returns a DataGridSelectionMode rather than a bool.
                default: return DataGridSelectionMode.Single;
            }
        }
    }
}
