/*
 * A WPF validation rule that rejects null values and values whose text is empty, with fixed
 * English messages. Any other text, including whitespace only, passes.
 */
using System.Globalization;
using System.Windows.Controls;

namespace RENLEZA.Win.UI.Modules.Trending.BitAnalysis
{
	public class ConfigurationNameValidationRule : ValidationRule
	{
		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			if (value == null)
			{
				return new ValidationResult(false, "Value cannot be null");
			}

			if (string.IsNullOrEmpty(value.ToString()))
			{
				return new ValidationResult(false, "String cannot be empty");
			}

			return ValidationResult.ValidResult;
		}
	}
}
