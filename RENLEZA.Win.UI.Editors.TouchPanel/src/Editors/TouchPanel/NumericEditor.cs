using System;
using System.Globalization;
using System.Windows.Forms;
using RENLEZA.Core.Platform;
using RENLEZA.Win.UI.Plugins.Editors;

namespace RENLEZA.Win.UI.Editors.TouchPanel
{
    /// <summary>
    /// Edits a number of a data type within a range (the data point's minimum and maximum, bounded by the type).
    /// </summary>
    public class NumericEditor : UserControl, INumericEditor
    {
        private readonly TextBox _textBox = new TextBox { Dock = DockStyle.Top };
        private readonly Label _error = new Label { Dock = DockStyle.Fill, ForeColor = System.Drawing.Color.Red };

        public NumericEditor(CTDataType dataType)
        {
            DataType = dataType;
            var range = dataType.GetMinMax();
            MinValue = range.Start;
            MaxValue = range.End;
            NumberFormat = CultureInfo.CurrentCulture.NumberFormat;
            Controls.Add(_error);
            Controls.Add(_textBox);
        }

        public CTDataType DataType { get; set; }

        public double MinValue { get; set; }

        public double MaxValue { get; set; }

        public NumberFormatInfo NumberFormat { get; set; }

        /// <summary>The message why the typed text is not a valid value, else null.</summary>
        public string Error
        {
            get { return _error.Text.Length == 0 ? null : _error.Text; }
        }

        public override string Text
        {
            get { return _textBox.Text; }
            set { _textBox.Text = value; }
        }

        /// <summary>The typed number; setting it shows the value in the number format.</summary>
        public object Value
        {
            get
            {
                object value;
                string error;
                return TryParse(out value, out error) ? value : null;
            }
            set { _textBox.Text = value == null ? string.Empty : Convert.ToString(value, NumberFormat); }
        }

        /// <summary>Checks the typed text and shows why it is not a valid value.</summary>
        public bool ValidateValue()
        {
            object value;
            string error;
            var valid = TryParse(out value, out error);
            _error.Text = error ?? string.Empty;
            return valid;
        }

        private bool TryParse(out object value, out string error)
        {
            value = null;
            error = null;
            double number;
            if (!double.TryParse(_textBox.Text, NumberStyles.Any, NumberFormat, out number) || double.IsNaN(number) || double.IsInfinity(number))
            {
                error = string.Format("'{0}' is not a number.", _textBox.Text);
                return false;
            }
            var range = DataType.GetMinMax();
            var min = Math.Max(MinValue, range.Start);
            var max = Math.Min(MaxValue, range.End);
            if (number < min || number > max)
            {
                error = string.Format(NumberFormat, "The value must be between {0} and {1}.", min, max);
                return false;
            }
            if (DataType.IsIntegerType())
            {
                if (Math.Floor(number) != number)
                {
                    error = string.Format("'{0}' is not a whole number.", _textBox.Text);
                    return false;
                }
                value = DataType == CTDataType.UInt64 ? (object)Convert.ToUInt64(number) : Convert.ToInt64(number);
                return true;
            }
            value = number;
            return true;
        }
    }
}
