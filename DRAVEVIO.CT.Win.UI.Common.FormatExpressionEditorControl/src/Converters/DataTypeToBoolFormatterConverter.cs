/*
 * Converts a data type, given as the bound value, into whether the formatter type passed as the
 * converter parameter applies to it; ConvertBack hands the parameter back unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using RENLEZA.Core.Platform;

namespace DRAVEVIO.CT.Win.UI.Common.FormatExpressionEditorControl.Converters
{
    public class DataTypeToBoolFormatterConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var formatter = (FormatterType) parameter;
            var dataType = (CTDataType) value;

            // String values accept only the Custom formatter, enumerations and 8-, 16- and 32-bit
            // bit fields accept none, and every other data type accepts all formatters.
            switch (dataType)
            {
                case CTDataType.String:
                    {
                        return formatter == FormatterType.Custom;
                    }
                case CTDataType.Enumeration:
                case CTDataType.BitField_8: case CTDataType.BitField_16: case CTDataType.BitField_32:
                    {
                        return false;
                    }
                default:
                    return true;
            }       
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return parameter;
        }
    }
}
