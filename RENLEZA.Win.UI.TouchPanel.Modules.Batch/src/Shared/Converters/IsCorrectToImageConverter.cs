/*
 * WPF converter that picks a relative icon path from a bool: Error.png for false and Enabled.png
 * for true. Any non-bool value, including null, throws ArgumentException, and converting back
 * throws NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.Shared.Converters
{
    internal class IsCorrectToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is bool))
            {
                throw new ArgumentException("Value should be null");
            }

            var isCorrect = (bool)value;

            if (!isCorrect)
            {
                return "../Shared/Icons/Error.png";
            }

            return "../Shared/Icons/Enabled.png";
        }


        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
