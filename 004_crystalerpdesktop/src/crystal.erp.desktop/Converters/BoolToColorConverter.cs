/*
 * Turns a bool into a SolidColorBrush for WPF bindings: blue or white by default, or two colours
 * given in the converter parameter.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace crystal.erp.desktop.Converters
{
    public class BoolToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // With no string parameter the colours are fixed: true gives blue and false gives
            // white.
            if (string.IsNullOrEmpty(parameter as string)) 
            {
                if ((bool)value)
                {
                    return new SolidColorBrush(Colors.Blue);
                }
                else
                {
                    return new SolidColorBrush(Colors.White);
                }
            }
            else
            {
                string[] colors;
                // The parameter is read as "TrueColor|FalseColor", so "Green|Gray" gives green for
                // true and gray for false; each part is parsed by ColorConverter, which accepts
                // colour names or hex strings.
                colors = parameter.ToString().Split('|');
                if ((bool)value)
                {
                    var color = (Color)ColorConverter.ConvertFromString(colors[0]);
                    return new SolidColorBrush(color);
                }
                else
                {
                    var color = (Color)ColorConverter.ConvertFromString(colors[1]);
                    return new SolidColorBrush(color);
                }

            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
