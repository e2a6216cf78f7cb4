using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace RENLEZA.Win.UI.TouchPanel.Common.Converters
{
    /// <summary>
    /// True when all bound values are true: as a Visibility (Visible or Collapsed), or as a bool where the target
    /// takes one.
    /// </summary>
    public class BooleanAndToVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var result = values.All(value => value is bool && (bool)value);
            if (targetType == typeof(bool) || targetType == typeof(object))
            {
                return result;
            }
            return result ? Visibility.Visible : Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
