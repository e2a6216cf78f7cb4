/*
 * Turns a data point value into display text along one of three paths. Enumeration values go to
 * the enumeration formatter. Other types use the repository's per-type expression when the
 * repository sets OverrideFormatting or the descriptor has no formatting string. Otherwise the
 * descriptor's own string is applied. On the repository path, a failure is logged and the value's
 * plain ToString() is returned, so the caller gets text instead of an exception.
 */
using System;
using System.Diagnostics;
using RENLEZA.Core.Exceptions;
using RENLEZA.Core.Util;

namespace RENLEZA.Core.Platform.Util
{
    /// <summary>
    /// General formatting service for formatting values in case there are no device list 
    /// setting are available.
    /// </summary>
    public class DataPointFormatter : IDataPointFormatter
    {
        private readonly INumberDisplayRepository _numberDisplayRepository;

        public DataPointFormatter(INumberDisplayRepository numberDisplayRepository)
        {
            if (numberDisplayRepository == null)
            {
                throw new ArgumentNullException("numberDisplayRepository");
            }

            _numberDisplayRepository = numberDisplayRepository;
        }

        /// <summary>
        /// Formats a value according to the locale and display option
        /// </summary>
        public string FormatValue(IDataPointDescriptor descriptor, object value, TargetLocale locale)
        {
            // A null value returns empty text before the descriptor is read.
            if (value == null)
            {
                return string.Empty;
            }

            if (descriptor.DataType == CTDataType.Enumeration || descriptor.IsEnum)
            {
                return DataPointFormatterUtil.FormatEnumerationValue(descriptor, value);
            }
            else
            {
                // Example: OverrideFormatting false and FormattingString "0.00" falls through to
                // the descriptor path; an empty FormattingString uses the repository expression
                // for DataType.
                if (_numberDisplayRepository.OverrideFormatting || string.IsNullOrEmpty(descriptor.FormattingString))
                {
                    try
                    {
                        return DataPointFormatterUtil.FormatValue(value, _numberDisplayRepository.GetFormatExpressionForType(descriptor.DataType), locale, descriptor.DataType);
                    }
                    catch (FormatException)
                    {
                        // A bad format expression is logged as a warning, not an error.
                        string msg = CoreExceptions.InvalidDataPointFormattingString;
                        msg = string.Format(msg, descriptor.DataPointId, descriptor.FormattingString);
                        RENLEZA.Core.Log.CTLog.Instance.Log(msg, TraceEventType.Warning);
                        return value.ToString();
                    }
                    catch (Exception e)
                    {
                        // Any other failure is logged as an error together with the exception.
                        string msg = CoreExceptions.DataPointFormattingFailed;
                        msg = string.Format(msg, descriptor.DataPointId);
                        RENLEZA.Core.Log.CTLog.Instance.Log(msg, e, TraceEventType.Error);
                        return value.ToString();
                    }

                }
                else
                {

                    // This path has no try block, so its exceptions reach the caller.
                    return DataPointFormatterUtil.FormatValue(descriptor, value, locale);
                }
            }
        }
    }
}
