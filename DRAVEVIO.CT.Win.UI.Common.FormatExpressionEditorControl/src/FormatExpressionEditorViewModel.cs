/*
 * Edits a data point's format expression, which has the form "{0:inner}", through a descriptor
 * built from the given expression, default value and data type. Construction parses the existing
 * expression into a formatter type plus its settings, renders the previews, and only then attaches
 * change handlers, so assignments made while parsing do not run them. After that, any change to a
 * watched property rebuilds Descriptor.FormattingString from the current settings and re-renders
 * previews of the default value and the test value. EndEdit, which CommitChangesCommand also runs,
 * passes the rebuilt string to the apply callback and then calls the close callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using DRAVEVIO.CT.WPF.Common;
using DRAVEVIO.CT.WPF.Common.Commands;
using RENLEZA.Core.DataAccess.Synchronization.Entities;
using RENLEZA.Core.Exceptions;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using System.Collections.ObjectModel;

namespace DRAVEVIO.CT.Win.UI.Common.FormatExpressionEditorControl
{
    /// <summary>
    /// Each value maps to one inner expression shape in UpdateFormatString and is recognised back
    /// from that shape in InitFormatterType.
    /// </summary>
    public enum FormatterType
    {
        Custom = 0,

        Binary = 1,

        Hexadecimal = 2,

        Boolean = 3,

        Decimal = 4,

        Time = 5,

        Expotential = 6
    }

    public class FormatExpressionEditorViewModel : IEditableObject
    {
        #region Fields

        /// <summary>
        /// Receives the complete "{0:...}" expression when edits are committed.
        /// </summary>
        private readonly Action<string> _applyNewFormattingAction;
        /// <summary>
        /// Called after the apply callback, once per commit.
        /// </summary>
        private readonly Action _closeAction;
        private readonly CTSimpleCommand _commitChangedCommand;

        /// <summary>
        /// Unit choices for the Time formatter; a unit's Shortcut becomes the middle segment of a
        /// "Time-unit-format" expression.
        /// </summary>
        private readonly ObservableCollection<TimeFormatWrapper> _timeFormats;
        private readonly ObservableCollection<string> _timeFormattingExpression;

        #endregion

        #region Properties

        public DataPointDescriptor Descriptor { get; private set; }

        public ObjectProperty<FormatterType> Formatter { get; set; }

        public ObjectProperty<string> TestValue { get; set; }

        public ObjectProperty<string> FormattedDefaultValue { get; private set; }

        public ObjectProperty<string> FormattedTestValue { get; private set; }

        /// <summary>
        /// Digit count appended after "N" for the Decimal formatter, so 3 gives "N3".
        /// </summary>
        public ObjectProperty<Int32> DecimalPlaces { get; private set; }

        /// <summary>
        /// Number of '#' placed after "0." in an exponential pattern; ExponentDigits is the number
        /// of '0' placed after "E".
        /// </summary>
        public ObjectProperty<Int32> ExponentialDecimalDigits { get; private set; }

        public ObjectProperty<Int32> ExponentDigits { get; private set; }

        public ObservableCollection<string> TimeFormattingExpression
        {
            get { return _timeFormattingExpression; }
        }

        public ObservableCollection<TimeFormatWrapper> TimeFormats
        {
            get { return _timeFormats; }
        }

        public ObjectProperty<string> TimeFormattingValue { get; set; }

        public ObjectProperty<TimeFormatWrapper> NumericValueTimeFormat { get; set; }

        public ObjectProperty<String> CustomFormattingString { get; set; }

        public ICommand CommitChangesCommand
        {
            get { return _commitChangedCommand; }
        }

        public bool IsEnumOrBitFieldInfoVisible
        {
            get { return Descriptor.IsBitField || Descriptor.IsEnum; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Wraps the three values in a new descriptor, so the private constructor never receives a
        /// null descriptor from this path.
        /// </summary>
        public FormatExpressionEditorViewModel(string formatExpression, double defaultValue, CTDataType dataType, Action<string> applyNewFormattingAction, Action closeAction)
            : this(new DataPointDescriptor { FormattingString = formatExpression, DefaultValue = defaultValue, DataType = dataType }, 
            applyNewFormattingAction, closeAction)
        {}

        private FormatExpressionEditorViewModel(DataPointDescriptor descriptor, Action<string> applyNewFormattingAction,
            Action closeAction)
        {
            _timeFormats = new ObservableCollection<TimeFormatWrapper>
                           {
                               new TimeFormatWrapper("Days","D"), 
                               new TimeFormatWrapper("Hours", "H"),
                               new TimeFormatWrapper("Minutes", "M"), 
                               new TimeFormatWrapper("Seconds","S"),
                               new TimeFormatWrapper("Milliseconds", "MS")
                           };
            _timeFormattingExpression = new ObservableCollection<string>(new List<string>
                                                                         {
                                                                             "%d",
                                                                             "dd\\.hh\\:mm\\:ss\\.fff",
                                                                             "mm':'ss' minutes'",
                                                                             "..."
                                                                         });
            if (descriptor == null)
            {
                throw new ArgumentNullException("descriptor");
            }
            if (applyNewFormattingAction == null)
            {
                throw new ArgumentNullException("applyNewFormattingAction");
            }
            if (closeAction == null)
            {
                throw new ArgumentNullException("closeAction");
            }
            _applyNewFormattingAction = applyNewFormattingAction;
            _closeAction = closeAction;
            Descriptor = descriptor;

            FormattedDefaultValue = new ObjectProperty<string>();
            Formatter = new ObjectProperty<FormatterType>();
            TestValue = new ObjectProperty<string>();
            FormattedTestValue = new ObjectProperty<string>();
            DecimalPlaces = new ObjectProperty<int>();
            TimeFormattingValue = new ObjectProperty<string>();

            // Defaults the unit to Days, the first entry, so a Time expression without a
            // recognised unit still gets one.
            NumericValueTimeFormat = new ObjectProperty<TimeFormatWrapper>() { Value = _timeFormats.First() };

            _commitChangedCommand = new CTSimpleCommand(EndEdit);
            
            CustomFormattingString = new ObjectProperty<string>();
            ExponentialDecimalDigits = new ObjectProperty<Int32>();
            // Starts with one exponent digit, so a fresh exponential pattern is "0.E0" until
            // digits are chosen.
            ExponentDigits = new ObjectProperty<int>() { Value = 1 };

            // Parsing has to come first, because the preview conversion reads Formatter.Value to
            // decide whether to try values as hexadecimal integers.
            InitFormatterType();

            UpdateTestPreviewValues();

            // Every handler rebuilds the format string first and the previews second, so the
            // previews are rendered after Descriptor.FormattingString is updated.
            CustomFormattingString.PropertyChanged += CustomFormattingStringPropertyChanged;
            Formatter.PropertyChanged += FormatterTypePropertyChanged;
            TestValue.PropertyChanged += TestValuePropertyChanged;
            DecimalPlaces.PropertyChanged += TestValuePropertyChanged;
            ExponentialDecimalDigits.PropertyChanged += TestValuePropertyChanged;
            ExponentDigits.PropertyChanged += TestValuePropertyChanged;
            TimeFormattingValue.PropertyChanged += TestValuePropertyChanged;
            NumericValueTimeFormat.PropertyChanged += TestValuePropertyChanged;
        }

        #endregion

        #region Methods

        private void CustomFormattingStringPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateFormatString();
            UpdateTestPreviewValues();
        }

        private void InitFormatterType()
        {
            // Anything not wrapped in "{0:" and "}" is kept whole as a custom expression; if a
            // watched property changes later, UpdateFormatString wraps that whole text in
            // "{0:...}".
            if (!Descriptor.FormattingString.StartsWith("{0:") || !Descriptor.FormattingString.EndsWith("}"))
            {
                //if the formatting expression is empty or invalid need to handle correctly
                //otherwise it will break

                Formatter.Value = FormatterType.Custom;
                CustomFormattingString.Value = Descriptor.FormattingString;
                return;
            }
            // Strips the three-character prefix and the closing brace: "{0:N2}" has length 6, so
            // Substring(3, 2) yields "N2".
            var formatString = Descriptor.FormattingString.Substring(3, Descriptor.FormattingString.Length - 4);
            
            CustomFormattingString.Value =formatString;

            // If the format string looks like: {0:B}, it is in Binary Format.
            if (formatString == "B")
            {
                Formatter.Value = FormatterType.Binary;
            }
                // If the format string looks like: {0:L}, it is in Boolean Format.
            else if (formatString == "L")
            {
                Formatter.Value = FormatterType.Boolean;
            }
                // If the format string starts with "X", it is in Hexadecimal Format.
            else if (formatString.StartsWith("X"))
            {
                Formatter.Value = FormatterType.Hexadecimal;
            }
                // If the format string starts with "E", it is in Expotential Format.
            else if (formatString.StartsWith("E"))
            {
                Formatter.Value = FormatterType.Expotential;
            }
                // If the format string starts with "N", it is in Decimal Format.
            else if (formatString.StartsWith("N"))
            {
                Formatter.Value = FormatterType.Decimal;
                if (formatString.Length > 1)
                {
                    // The remainder after "N" is the place count, so "N3" gives 3; a non-numeric
                    // remainder makes Convert.ToInt32 throw FormatException.
                    DecimalPlaces.Value = Convert.ToInt32(formatString.Substring(1));
                }
            }
                // If the format string contains "E", it is in Expotential Format.
            else if (formatString.Contains("E"))
            {
                Formatter.Value = FormatterType.Expotential;

                // Reached only for patterns that start with neither "E" nor "N". The code counts
                // characters on each side of the first "E": "0.##E000" gives 2 '#' before it and 3
                // '0' from it onward, which matches what UpdateFormatString builds back.
                ExponentialDecimalDigits.Value = formatString.Substring(0, formatString.IndexOf("E", StringComparison.Ordinal)).Count(c => c == '#');
                ExponentDigits.Value = formatString.Substring(formatString.IndexOf("E", StringComparison.Ordinal)).Count(c => c == '0');
            }
                // If the format string starts with "Time", it is in Time Format.
            else if (formatString.StartsWith("Time"))
            {
                Formatter.Value = FormatterType.Time;
                TimeFormattingValue.Value = FormatProvider.GetTimeFormatString(formatString);
                // Splits "Time-H-..." on '-' and reads the second part as the unit shortcut, here
                // "H", which selects Hours; an unknown shortcut keeps the current unit.
                var timeParts = formatString.Split('-');
                if (timeParts.Length > 1)
                {
                    NumericValueTimeFormat.Value = _timeFormats.FirstOrDefault(f => f.Shortcut == timeParts[1]) ?? NumericValueTimeFormat.Value;
                }
            }
                // Else, just use it as it.
            else
            {
                // CustomFormattingString already holds the inner text, so unrecognised patterns
                // round-trip unchanged.
                Formatter.Value = FormatterType.Custom;
            }
        }

        void TestValuePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateFormatString();
            UpdateTestPreviewValues();
        }

        void FormatterTypePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateFormatString();
            UpdateTestPreviewValues();
        }

        /// <summary>
        /// Rebuilds the inner expression from the selected formatter and its settings and stores it
        /// on the descriptor wrapped as "{0:inner}"; for example, Decimal with 2 places gives
        /// "{0:N2}".
        /// </summary>
        void UpdateFormatString()
        {
            string expression;
            switch (Formatter.Value)
            {
                case FormatterType.Custom:
                    {
                        expression = CustomFormattingString.Value;
                        break;
                    }
                case FormatterType.Binary:
                    {
                        expression = "B";
                        break;
                    }
                case FormatterType.Boolean:
                    {
                        expression = "L";
                        break;
                    }
                case FormatterType.Expotential:
                    {
                        var builder = new StringBuilder();
                        builder.Append("0.");
                        builder.Append(new String('#', ExponentialDecimalDigits.Value));
                        builder.Append("E");
                        builder.Append(new String('0', ExponentDigits.Value));
                        expression = builder.ToString();
                        break;
                    }
                case FormatterType.Decimal:
                    {
                        expression = "N" + DecimalPlaces.Value;
                        break;
                    }
                case FormatterType.Hexadecimal:
                    {
                        // Uses one hex digit per four bits, so a data type whose LengthInBits is
                        // 16 gives "X4".
                        expression = "X" + Descriptor.DataType.LengthInBits() / 4;
                        break;
                    }
                case FormatterType.Time:
                    {
                        // Produces the same "Time-unit-format" layout that InitFormatterType
                        // splits; for example, the Hours unit gives "Time-H-" followed by
                        // TimeFormattingValue.
                        expression = "Time-" + NumericValueTimeFormat.Value.Shortcut + "-" + TimeFormattingValue.Value;
                        break;
                    }
                default:
                    // All seven enum members are handled above, so only a value cast from an
                    // undefined number reaches this.
                    throw new InvalidOperationException("Formatter type should be handled properly.");
            }
            Descriptor.FormattingString = "{0:" + expression + "}";
        }

        /// <summary>
        /// Formats the default value on every call. The test value is formatted only when it is
        /// non-blank, and a failure to convert or format it is logged and shown as a message
        /// instead of being thrown. The default-value step sits outside the try, so a failure there
        /// propagates.
        /// </summary>
        void UpdateTestPreviewValues()
        {
            var defaultValue = Descriptor.DefaultValue;
            // The default is a double; in hexadecimal mode its text is tried as a long, so 255.0
            // becomes the long 255 while 2.5 stays a double.
            object actualValue = ConvertValueFromString(defaultValue);
            FormattedDefaultValue.Value = Descriptor.FormatValue(new DataPointValueItem(actualValue, DateTime.Now), TargetLocale.Invariant);
            if (string.IsNullOrWhiteSpace(TestValue.Value))
            {
               FormattedTestValue.Value = "";
               return;
            } 
  
            try
            {     
                object actualTestValue = ConvertValueFromString(TestValue.Value);
                FormattedTestValue.Value = Descriptor.FormatValue(new DataPointValueItem(actualTestValue, DateTime.Now), TargetLocale.Invariant);
            }
            catch (Exception e)
            {
                CTLog.Instance.Log("Invalid value: " + TestValue.Value, e);
                FormattedTestValue.Value = "Invalid test value";
            }  
        }

        private object ConvertValueFromString<T>(T value)
        {
            if (value == null)
                return null;

            if (Formatter.Value == FormatterType.Hexadecimal)
            {
                long hexValue;
                if (long.TryParse(value.ToString(), out hexValue))
                {
                    return hexValue;
                }
            }
                   
            return Convert.ToDouble(value);      
        }

        #endregion

        #region IEditableObject Members

        /// <summary>
        /// Takes no snapshot; edits live only in Descriptor until EndEdit hands the string out.
        /// </summary>
        public void BeginEdit()
        {
        }

        /// <summary>
        /// Passes the current string to the apply callback and then closes; both steps run on every
        /// commit, including one with no changes.
        /// </summary>
        public void EndEdit()
        {
            _applyNewFormattingAction(Descriptor.FormattingString);
            _closeAction();
        }

        /// <summary>
        /// Does nothing, so Descriptor keeps any edits made so far.
        /// </summary>
        public void CancelEdit()
        {
        }
        #endregion
    }
}
