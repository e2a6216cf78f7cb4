/*
 * Numeric variant of the text filter control: text is parsed as a decimal, shown rounded to
 * DecimalPlaces, and only valid input is passed on as a single-value filter. Invalid input gets an
 * error tooltip instead of a filter change.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.Forms
{
	/// <summary>
	/// Filter Control consisting of a numeric text box and a complex combobox containing the filter operators
	/// </summary>
	public class FilterNumericComboControl : FilterTextComboControl
	{
		private readonly NumberFormatInfo _numberFormatInfo;

		/// <summary>
		/// Gets or sets the decimal places to use
		/// </summary>
		[DefaultValue(4)]
		public int DecimalPlaces { get; set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(0)]
		public decimal DefaultValue { get; set; }

	    /// <summary>
		/// Filter value
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(0)]
		public decimal? Value
		{
			get
			{
				if (string.IsNullOrEmpty(Text))
					return null;

				decimal numValue;
				// Non-empty text that fails to parse falls back to DefaultValue rounded, so "abc"
				// yields 0. Text that parses is returned unrounded.
				if (!decimal.TryParse(Text, NumberStyles.Number, _numberFormatInfo, out numValue))
                    numValue = decimal.Round(DefaultValue, DecimalPlaces);
				return numValue;
			}
			set
			{
				Text = FormatString(value);
			}
		}

		/// <summary>
		/// Text to use in case there is no value
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		public string NullText { get; set; }


		#region Construction

		public FilterNumericComboControl(System.Collections.Generic.IEnumerable<FilterInfo> operatorInfos) : base(operatorInfos)
		{
		    this.DefaultValue = 0;
			// DecimalPlaces is set before Value so the initial text is formatted with four places,
			// "0.0000" in a culture using a dot.
			DecimalPlaces = 4;
            Value = 0;
			_numberFormatInfo = Thread.CurrentThread.CurrentCulture.NumberFormat;
			// The result is discarded. The call throws if the culture's decimal separator is not
			// exactly one character, so construction fails in such cultures.
			Convert.ToChar(_numberFormatInfo.NumberDecimalSeparator);
		}

		#endregion

		#region Methods

		protected override bool ValidateInput(string inputText)
		{
			if (string.IsNullOrEmpty(inputText)) return true;

			decimal value;
			if (!decimal.TryParse(inputText, out value))
				return false;

			return true;
		}

		protected override string GetToolTipTitle(bool isValid)
		{
			if (!isValid)
				return FilterResources.ToolTipTitleNotValid;

			return string.Empty;
		}

        protected override ToolTipIcon GetToopTipIcon(bool isValid)
        {
            if (!isValid)
                return ToolTipIcon.Error;

            return ToolTipIcon.None;
        }

		protected override string GetInvalidToolTipText(bool isValid)
		{
			if (!isValid)
				return FilterResources.NumericTextNotValid;

			return string.Empty;
		}

		protected override void OnFilterChanged(FilterValue value, FilterOperator @operator)
		{
			if (!IsInputValid)
				return;

            // The incoming value is replaced by one built from the parsed Value in the first slot.
            // A null Value leaves the FilterValue empty.
            base.OnFilterChanged(FilterValue.Empty.Add(FilterValueIndex.First, Value), @operator);
		}

		private string FormatString(decimal? value)
		{
			if (!value.HasValue)
				return NullText;

			// decimal.Round rounds midpoints to even, so with two places 2.345 becomes 2.34 and is
			// shown as "2.34".
			var roundedValue = decimal.Round(value.Value, DecimalPlaces);
			var roundString = string.Format("F{0}", DecimalPlaces);
			
			return roundedValue.ToString(roundString);
		}

		#endregion
	}
}
