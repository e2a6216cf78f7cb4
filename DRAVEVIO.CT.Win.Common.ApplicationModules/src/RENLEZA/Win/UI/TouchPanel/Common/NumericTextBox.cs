using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RENLEZA.Win.UI.TouchPanel.Common
{
    /// <summary>
    /// A text box that takes numbers only, raised to <see cref="MinValue"/> when it loses the focus; with a <see cref="Mask"/> it takes the
    /// characters of the mask's format instead (e.g. a time span).
    /// </summary>
    public class NumericTextBox : TextBox
    {
        public const string TimeWithMillisecondMask = @"ddd\:hh\:mm\:ss\.fff";

        public static readonly DependencyProperty MinValueProperty =
            DependencyProperty.Register("MinValue", typeof(double), typeof(NumericTextBox), new PropertyMetadata(double.MinValue));

        public static readonly DependencyProperty MaskProperty =
            DependencyProperty.Register("Mask", typeof(string), typeof(NumericTextBox), new PropertyMetadata(null));

        public double MinValue
        {
            get { return (double)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        public string Mask
        {
            get { return (string)GetValue(MaskProperty); }
            set { SetValue(MaskProperty, value); }
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            var text = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.Text);
            e.Handled = !IsValid(text);
            base.OnPreviewTextInput(e);
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            double value;
            if (Mask == null && double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value) && value < MinValue)
            {
                Text = MinValue.ToString(CultureInfo.CurrentCulture);
            }
            base.OnLostFocus(e);
        }

        private bool IsValid(string text)
        {
            double value;
            if (Mask != null)
            {
                return text.All(c => char.IsDigit(c) || c == ':' || c == '.');
            }
            return text.Length == 0 || text == "-" && MinValue < 0
                || double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value);
        }
    }
}
