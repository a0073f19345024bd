/*
 * Maps a bool to Visibility the inverse way round: true collapses the element, while false or any
 * non-bool value shows it.
 */
using System.Windows;
using System.Windows.Data;

namespace crystal.erp.desktop.Converters
{
    public class InverseBoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ((value is bool b && b)) ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Hidden and Collapsed both map back to true, and a value that is not a Visibility
            // gives false.
            return value is Visibility v && v != Visibility.Visible;
        }
    }
}
