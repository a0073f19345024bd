/*
 * Builds a StrokeDashArray that shows three quarters of a circle's outline and leaves one quarter
 * as a gap, from a diameter and a stroke thickness.
 */
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace crystal.erp.desktop.Converters
{
    public class DiameterAndThicknessToStrokeDashArrayConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Length < 2
                || !double.TryParse(values[0].ToString(), out double diameter)
                || !double.TryParse(values[1].ToString(), out double thickness))
            {
                // If there are too few values or either one does not parse as a number, a single
                // zero dash is returned.
                return new DoubleCollection { 0 };
            }

            // For a diameter of 20, the circumference is about 62.83, giving about 47.12 visible
            // and 15.71 hidden.
            var circumference = Math.PI * diameter;
            var visibleLength = circumference * 0.75;
            var invisibleLength = circumference - visibleLength;

            // WPF measures dash lengths in multiples of the stroke thickness, so both lengths are
            // divided by it; a thickness of 4 gives about 11.78 and 3.93.
            var dashArray = new DoubleCollection
            {
                visibleLength / thickness,
                invisibleLength / thickness
            };

            return dashArray;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
