using System;
using System.Globalization;
using System.Windows.Data;

namespace RENLEZA.Win.UI.TouchPanel.Common
{
    /// <summary>Turns true into false and back.</summary>
    public class InverseBooleanConverter : IValueConverter
    {
        public static readonly InverseBooleanConverter Default = new InverseBooleanConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }
    }
}
