/*
 * Converts between a WPF Color and a SolidColorBrush for data binding. Convert wraps a Color in a
 * new brush and falls back to black for any other value, and ConvertBack unwraps a
 * SolidColorBrush's color and falls back to Transparent.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace MobileDesigner
{
    class ColorToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if( value is Color)
            {
                Color color = (Color)value;
                return new SolidColorBrush(color);
            }
            else
            {
                return new SolidColorBrush(Colors.Black);
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is SolidColorBrush)
            {
                SolidColorBrush brush = (SolidColorBrush)value;
                return brush.Color;
            }
            else
            {
                return Colors.Transparent;
            }
        }
    }
}
