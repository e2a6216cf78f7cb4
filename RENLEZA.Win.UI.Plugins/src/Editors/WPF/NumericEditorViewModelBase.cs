/*
 * Editor for numeric data points that works on text. The EditorValue getter formats the shared
 * value in the current mode: decimal, hex or binary. The setter parses the text back in that mode,
 * converts it to the data point's CLR type and checks it against the descriptor's limits. The
 * parsed result is written to the shared value even when invalid. The border and the mode switches
 * are then updated, and invalid input ends in an exception. CanSave checks the stored value again
 * on its own, filling any missing limit from the data type's range.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util;
using RENLEZA.Win.UI.Plugins.Interfaces;
using RENLEZA.Win.UI.Plugins.Properties;

namespace RENLEZA.Win.UI.Plugins.Editors.WPF
{
    public abstract class NumericEditorViewModelBase : BaseEditorViewModel<string>
    {
        protected const string NegativeSign = "-";

        protected readonly IDataPointDescritorViewModel DataPointDescriptorViewModel;

        /// <summary>
        /// Number format for TargetLocale.Invariant. It is used for every decimal parse and format
        /// here and is the source of Separator.
        /// </summary>
        protected readonly NumberFormatInfo NumberFormat;

        /// <summary>
        /// Limits come from the descriptor, and NaN means no limit on that side, which is how
        /// ValidateInput and CanSave treat it.
        /// </summary>
        private readonly double _maxValue;

        private readonly double _minValue;

        private readonly string _separator;

        /// <summary>
        /// The CLR type that the parsed double is converted into before it is stored.
        /// </summary>
        private readonly Type _systemType;

        protected CTDataType DataType;

        /// <summary>
        /// The three Enable flags start true and are cleared only while input is invalid, so the
        /// user stays in the mode where the bad text was typed.
        /// </summary>
        private bool _enableHex = true;

        private bool _enableDecimal = true;

        private bool _enableBinary = true;

        private NumericEditorMode _editorType;

        private Brush _borderColor;

        private Thickness _borderThickness;

        protected NumericEditorViewModelBase(IDataPointDescritorViewModel dataPointDescriptorViewModel) : base(dataPointDescriptorViewModel)
        {
            IDataPointDescriptor descriptor = dataPointDescriptorViewModel.DataPointDescriptor;
            DataType = descriptor.DataType;
            _systemType = DataTypeConverter.GetSystemType(DataType);
            NumberFormat = LocalizationUtil.GetNumberFormat(TargetLocale.Invariant);
            DataPointDescriptorViewModel = dataPointDescriptorViewModel;
            _minValue = descriptor.MinValue;
            _maxValue = descriptor.MaxValue;
            _separator = NumberFormat.NumberDecimalSeparator;
        }

        public bool EnableHex
        {
            get
            {
                return _enableHex;
            }

            set
            {
                _enableHex = value;
                OnPropertyChanged("EnableHex");
            }
        }

        public bool EnableDecimal
        {
            get
            {
                return _enableDecimal;
            }

            set
            {
                _enableDecimal = value;
                OnPropertyChanged("EnableDecimal");
            }
        }

        public bool EnableBinary
        {
            get
            {
                return _enableBinary;
            }

            set
            {
                _enableBinary = value;
                OnPropertyChanged("EnableBinary");
            }
        }

        public Brush BorderColor
        {
            get
            {
                return _borderColor;
            }

            set
            {
                _borderColor = value;
                OnPropertyChanged("BorderColor");
            }
        }

        public Thickness BorderThickness
        {
            get
            {
                return _borderThickness;
            }

            set
            {
                _borderThickness = value;
                OnPropertyChanged("BorderThickness");
            }
        }

        public double MaxValue => _maxValue;

        public double MinValue => _minValue;

        public override string EditorValue
        {
            get
            {
                return FormattedCurrentValue();
            }

            set
            {
                object valueObj;
                bool valid = ValidateInput(value, out valueObj);
                // Stored before the validity check, so an invalid entry still replaces the value.
                // Text that doesn't parse leaves a NaN double, and a parsed number outside the
                // limits is kept in converted form.
                DataPointDescriptorViewModel.Value = valueObj;
                
                // Raised before the check so the view re-reads the text through
                // FormattedCurrentValue in every case.
                OnPropertyChanged("EditorValue");
                if (!valid)
                {
                    BorderColor = Brushes.Red;
                    BorderThickness = new Thickness(2);
                    // Only the current mode stays enabled; for example, a bad entry in Hex
                    // disables Binary and Decimal until a valid value is entered.
                    switch (_editorType)
                    {
                        case NumericEditorMode.Decimal:
                            EnableBinary = false;
                            EnableHex = false;
                            break;
                        case NumericEditorMode.Hex:
                            EnableBinary = false;
                            EnableDecimal = false;
                            break;
                        case NumericEditorMode.Binary:
                            EnableDecimal = false;
                            EnableHex = false;
                            break;
                        default:
                            EnableBinary = true;
                            EnableHex = true;
                            EnableDecimal = true;
                            break;
                    }

                    // Worked case: limits 0 to 100, Decimal mode, integer type, text "150". It
                    // parses to 150, converts, and fails the upper limit, so the border turns red,
                    // Hex and Binary are disabled, and this exception carries the range message.
                    throw new ApplicationException(
                        string.Format(Resources.RangeMessage, MinValue, MaxValue));
                }
                else
                {
                    BorderColor = Brushes.Black;
                    BorderThickness = new Thickness(0);
                    EnableBinary = true;
                    EnableHex = true;
                    EnableDecimal = true;
                }
            }
        }

        public string Separator => _separator;

        public NumericEditorMode EditorType
        {
            get
            {
                return _editorType;
            }

            set
            {
                SetProperty(ref _editorType, value);
                // Re-assigning the current value in the new mode runs the full setter, so
                // switching modes also re-validates and can throw.
                EditorValue = FormattedCurrentValue();
            }
        }

        public override string ToolTip => Resources.NumericEditor;

        public sealed override bool CanSave
        {
            get
            {
                if (Value == null)
                {
                    return false;
                }

                double currentValue;
                // Value is parsed from its text form, so a null value or text that isn't a double
                // means it can't be saved.
                if (double.TryParse(Value.ToString(), out currentValue))
                {
                    // With only MaxValue set, the lower bound comes from the data type's range.
                    // For example, limits NaN and 100 accept values from that range's Start up to
                    // 100.
                    if (double.IsNaN(MinValue) && !double.IsNaN(MaxValue))
                    {
                        var valueRange = DataType.GetMinMax();
                        if (currentValue >= valueRange.Start && currentValue <= MaxValue)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (!double.IsNaN(MinValue) && double.IsNaN(MaxValue))
                    {
                        var valueRange = DataType.GetMinMax();
                        if (currentValue >= MinValue && currentValue <= valueRange.End)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (double.IsNaN(MinValue) && double.IsNaN(MaxValue))
                    {
                        var valueRange = DataType.GetMinMax();
                        if (currentValue >= valueRange.Start && currentValue <= valueRange.End)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // With both limits set, only the descriptor's limits count, not the data
                        // type's range.
                        return currentValue <= MaxValue && currentValue >= MinValue;
                    }
                }

                return false;
            }
        }

        protected override string ConvertObjectToEditorValue(object value)
        {
            // Reads the shared value directly; Init passes that same object, so the result matches
            // the argument there.
            return DataPointDescriptorViewModel.Value.ToString();
        }

        private string FormattedCurrentValue()
        {
            string strValue;
            switch (_editorType)
            {
                case NumericEditorMode.Decimal:
                    strValue = Convert.ToString(DataPointDescriptorViewModel.Value, NumberFormat);
                    break;
                case NumericEditorMode.Hex:
                    // If the formatter throws, the value is shown as decimal text in NumberFormat
                    // instead, so any value the formatter rejects still displays.
                    try
                    {
                        strValue = BinaryValueFormatter.FormatHex(DataType, DataPointDescriptorViewModel.Value);
                    }
                    catch
                    {
                        strValue = Convert.ToString(DataPointDescriptorViewModel.Value, NumberFormat);
                    }

                    break;
                case NumericEditorMode.Binary:
                    try
                    {
                        strValue = BinaryValueFormatter.FormatBinary(DataType, DataPointDescriptorViewModel.Value);
                    }
                    catch
                    {
                        strValue = Convert.ToString(DataPointDescriptorViewModel.Value, NumberFormat);
                    }

                    break;
                default:
                    // An unknown mode throws here, from the EditorValue getter.
                    throw new ArgumentOutOfRangeException();
            }

            return strValue;
        }

        protected override bool IsDataTypeCorrect(CTDataType dataType)
        {
            switch (dataType)
            {
                case CTDataType.Byte:
                case CTDataType.SByte:
                case CTDataType.Int16:
                case CTDataType.UInt16:
                case CTDataType.Int32:
                case CTDataType.UInt32:
                case CTDataType.Int64:
                case CTDataType.UInt64:
                case CTDataType.Single:
                case CTDataType.Double:
                    return true;
                // All non-numeric types are rejected with false, unlike the bit-field editor,
                // which throws for unlisted values.
                default:
                    return false;
            }
        }

        private bool ValidateInput(string inputString, out object value)
        {
            // Literal "NaN" text is removed before parsing, so the text shown for a stored NaN
            // becomes empty and, in Decimal mode, fails to parse.
            inputString = inputString.Replace("NaN", "");

            double newValue = ParseInput(inputString);
            value = newValue;

            if (double.IsNaN(newValue))
            {
                return false;
            }

            // Conversion to the CLR type can fail; for example, 1e10 into Int32 overflows, which
            // counts as invalid. Fractions are rounded by Convert rather than rejected.
            try
            {
                value = Convert.ChangeType(newValue, _systemType);
            }
            catch
            {
                return false;
            }

            // Range checks use the parsed double, not the converted value, and each limit is
            // optional. For example, with Min 10 and Max NaN, 5 fails and 1000 passes.
            if (double.IsNaN(MinValue) && double.IsNaN(MaxValue)) return true;
            if (!double.IsNaN(MinValue) && newValue < MinValue) return false;
            if (!double.IsNaN(MaxValue) && newValue > MaxValue) return false;

            return true;
        }

        private double ParseInput(string inputString)
        {
            // Parser failures of these three kinds become NaN, which ValidateInput reports as
            // invalid; OverflowException is an ArithmeticException, so it is covered too. The
            // unknown-mode InvalidOperationException is not caught.
            try
            {
                switch (_editorType)
                {
                    case NumericEditorMode.Decimal:
                        double newValue;
                        // NumberStyles.Any accepts signs, thousands separators, currency symbols
                        // and exponents as defined by NumberFormat.
                        return double.TryParse(inputString, NumberStyles.Any, NumberFormat, out newValue) ? newValue : double.NaN;
                    
                    case NumericEditorMode.Hex:
                        var parsedHex = BinaryValueFormatter.ParseHex(inputString, DataType);
                        return Convert.ToDouble(parsedHex);
                    
                    case NumericEditorMode.Binary:
                        var parsedBinary = BinaryValueFormatter.ParseBinary(inputString, DataType);
                        return Convert.ToDouble(parsedBinary);
                    
                    default:
                        throw new InvalidOperationException("Unknown mode");
                }
            }
            catch (ArgumentException)
            {
                return double.NaN;
            }
            catch (FormatException)
            {
                return double.NaN;
            }
            catch (ArithmeticException)
            {
                return double.NaN;
            }
        }
    }
}
