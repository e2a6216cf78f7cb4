/*
 * One-way converter that turns a license's InstallationFailed flag into the localized Failure or
 * Success text.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using DRAVEVIO.CT.Licensing.ServerIntegation.Properties;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.ViewModels
{
    public class InstallationFailedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing throws if the bound value is null or not a Boolean.
            var installationFailed = (Boolean) value;

            return installationFailed ? Resources.Failure : Resources.Success;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
