/*
 * Maps a bool to visibility the other way round: true collapses the element and false shows it;
 * converting back is not supported.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace crystal.erp.desktop.Converters
{
    public class NegateBoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast throws if the bound value is null or not a bool.
            return (bool)value ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
