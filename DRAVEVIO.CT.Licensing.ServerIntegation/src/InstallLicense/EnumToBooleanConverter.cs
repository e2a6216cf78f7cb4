/*
 * Converts between an enum-valued property and a boolean control state by matching the bound value
 * against the converter parameter.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense
{
    public class EnumToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.Equals(parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a true value writes the parameter back. False yields Binding.DoNothing, so
            // clearing a control leaves the source unchanged.
            return value.Equals(true) ? parameter : Binding.DoNothing;
        }
    }
}
