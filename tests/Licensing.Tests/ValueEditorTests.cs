using System;
using System.Globalization;
using System.Linq;
using DRAVEVIO.CT.Win.UI.Editors.PecTool;
using Evolve.Security.Users;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.DataPoints;
using RENLEZA.Framework.Plugins.BitFields;
using RENLEZA.Win.UI.Editors.TouchPanel;
using RENLEZA.Win.UI.Plugins.Editors.WPF;
using RENLEZA.Win.UI.Plugins.Interfaces;
using Xunit;

namespace Licensing.Tests
{
    public class ValueEditorTests
    {
        [Fact]
        public void Numeric_editor_accepts_only_numbers_within_the_data_points_range()
        {
            var point = new DataPointDescriptor(1) { DataType = CTDataType.Int16, MinValue = -10, MaxValue = 100000 };
            using (var dialog = new PecToolEditorProvider().GetNumericEditorDialog(point.DataType))
            {
                var editor = (NumericEditor)dialog.Editor;
                editor.MinValue = point.MinValue;
                editor.MaxValue = point.MaxValue;
                editor.NumberFormat = CultureInfo.InvariantCulture.NumberFormat;

                editor.Text = "42";
                Assert.Equal(42L, editor.Value);
                editor.Text = "-11";
                Assert.False(editor.ValidateValue());
                Assert.Null(editor.Value);
                editor.Text = "40000";
                Assert.False(editor.ValidateValue());
                Assert.Contains("32767", editor.Error);
                editor.Text = "1.5";
                Assert.False(editor.ValidateValue());
                editor.Text = "abc";
                Assert.False(editor.ValidateValue());
            }
        }

        private class User : IUserManager
        {
            public event EventHandler<AuthenticationEventArgs> AuthenticationStatusChanged;
            public bool IsAdminOrInRole(string roleName) { return roleName == "Operator"; }
        }

        // The bit-field editor lists every bit of the value in bit order (the view model builds the value from the rows):
        // described bits by name, the others with an empty description.
        [Fact]
        public void Bit_field_rows_list_every_bit_in_order_editable_by_role_and_access()
        {
            var point = new DataPointDescriptor(2)
            {
                DataType = CTDataType.UInt16,
                Access = DPAccess.ReadWrite,
                BitDescriptors = new[]
                {
                    new BitDescriptor { Index = 3, Name = "Trip" },
                    new BitDescriptor { Index = 0, Name = "Ready", Roles = new[] { "Operator" } },
                    new BitDescriptor { Index = 1, Name = "Reset", Roles = new[] { "Service" } },
                    new BitDescriptor { Index = 40, Name = "Beyond" }
                }
            };
            var bits = new BitArrayBitField(32) { Value = 0x9 };
            var rows = new DataPointBitFieldController(point, bits, new User()).GetAvailableBits()
                .Select(bit => new BitFieldRowViewModel(bit, () => { }, null)).ToList();

            Assert.Equal(32, rows.Count);
            Assert.Equal(new[] { "Ready", "Reset", "", "Trip", "" }, rows.Take(5).Select(r => r.Description));
            Assert.Equal(new[] { true, false, false, true, false }, rows.Take(5).Select(r => r.IsChecked));
            Assert.Equal(new[] { true, false, true, true, true }, rows.Take(5).Select(r => r.IsEditable));

            point.Access = DPAccess.ReadOnly;
            point.BitDescriptors = null;
            var plain = new DataPointBitFieldController(point, bits, new User()).GetAvailableBits().ToList();
            Assert.Equal(32, plain.Count);
            Assert.All(plain, bit => Assert.False(bit.IsEditable));
            Assert.True(plain[3].IsSet);
        }
    }
}
