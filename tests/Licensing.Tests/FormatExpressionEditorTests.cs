using DRAVEVIO.CT.Win.UI.Common.FormatExpressionEditorControl;
using RENLEZA.Core.Platform;
using Xunit;

namespace Licensing.Tests
{
    // Format expression editor (WPF window; its view model run here): the data point's format string is read into the
    // editor's choices, the preview follows the choices, and OK hands the new format string back and closes the window.
    public class FormatExpressionEditorTests
    {
        [Fact]
        public void Editor_reads_the_format_previews_it_and_ok_applies_the_new_one()
        {
            string applied = null;
            bool closed = false;
            var editor = new FormatExpressionEditorViewModel("{0:N2}", 1.5, CTDataType.Double, s => applied = s, () => closed = true);
            Assert.Equal(FormatterType.Decimal, editor.Formatter.Value);
            Assert.Equal(2, editor.DecimalPlaces.Value);
            Assert.Equal("1.50", editor.FormattedDefaultValue.Value);

            editor.TestValue.Value = "1234.5678";
            Assert.Equal("1,234.57", editor.FormattedTestValue.Value);
            editor.Formatter.Value = FormatterType.Expotential;
            editor.ExponentialDecimalDigits.Value = 2;
            Assert.Equal("1.23E3", editor.FormattedTestValue.Value);

            editor.CommitChangesCommand.Execute(null);
            Assert.Equal("{0:0.##E0}", applied);
            Assert.True(closed);
        }

        [Fact]
        public void Editor_opens_a_plain_decimal_format_and_keeps_the_unit_of_a_time_format()
        {
            var plain = new FormatExpressionEditorViewModel("{0:N}", 1.5, CTDataType.Double, s => { }, () => { });
            Assert.Equal(FormatterType.Decimal, plain.Formatter.Value);

            string applied = null;
            var editor = new FormatExpressionEditorViewModel("{0:Time-H-hh\\:mm}", 0, CTDataType.Int32, s => applied = s, () => { });
            Assert.Equal(FormatterType.Time, editor.Formatter.Value);
            editor.TestValue.Value = "5";
            Assert.Equal("05:00", editor.FormattedTestValue.Value);

            editor.CommitChangesCommand.Execute(null);
            Assert.Equal("{0:Time-H-hh\\:mm}", applied);
        }

        [Fact]
        public void Editor_pads_a_hexadecimal_format_to_the_values_hex_digits()
        {
            string applied = null;
            var editor = new FormatExpressionEditorViewModel("{0:N}", 0, CTDataType.UInt32, s => applied = s, () => { });
            editor.Formatter.Value = FormatterType.Hexadecimal;
            editor.TestValue.Value = "255";
            Assert.Equal("000000FF", editor.FormattedTestValue.Value);

            editor.CommitChangesCommand.Execute(null);
            Assert.Equal("{0:X8}", applied);
        }
    }
}
