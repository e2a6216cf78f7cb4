/*
 * Integer bit-field editor. At construction it splits the data point's value into one checkable
 * row per available bit. It mirrors the checked states, as a binary string, into a numeric display
 * view model, which also decides CanSave. Each row calls BitFieldRowValueChanged when its
 * value-changed command runs, and that method rebuilds the binary string from all rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RENLEZA.Core.Platform;
using RENLEZA.Framework.Plugins.BitFields;
using RENLEZA.Win.UI.Plugins.Interfaces;

using Evolve.Security.Users;
using System.Globalization;

namespace RENLEZA.Win.UI.Plugins.Editors.WPF
{
    public abstract class BitFieldEditorViewModelBase : BaseEditorViewModel<int>
    {
        private readonly IBitFieldDetailsDialogOpener _detailsDialogOpener;

        private readonly NumericDisplayViewModel _numericDisplayViewModel;

        private IList<BitFieldRowViewModel> _itemControlSource;

        protected BitFieldEditorViewModelBase(IDataPointDescritorViewModel dataPointDescriptor, IUserManager userManager, IBitFieldDetailsDialogOpener detailsDialogOpener) : base(dataPointDescriptor)
        {
            if (detailsDialogOpener == null)
            {
                throw new ArgumentNullException("detailsDialogOpener");
            }
          
            _detailsDialogOpener = detailsDialogOpener;
            // Created before the rows because BitFieldRowValueChanged, run at the end of the
            // constructor, writes into it.
            _numericDisplayViewModel = new NumericDisplayViewModel(dataPointDescriptor);

            GenerateBitFields(dataPointDescriptor, userManager);
            // Pushes the initial bit states into the display; it needs _itemControlSource, so it
            // must follow GenerateBitFields.
            BitFieldRowValueChanged();
        }

        public IEnumerable<BitFieldRowViewModel> ItemControlSource => _itemControlSource;

        public NumericDisplayViewModel ControlViewModel => _numericDisplayViewModel;

        public override string ToolTip => Properties.Resources.Bit_Field_Editor;

        public sealed override bool CanSave => _numericDisplayViewModel.CanSave;

        protected override int ConvertObjectToEditorValue(object value)
        {
            return Convert.ToInt32(value);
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
                    return true;
                // The enum's zero value is rejected like the non-integer types, while any value
                // not listed here throws instead of returning false.
                case default(CTDataType):
                case CTDataType.Boolean:
                case CTDataType.String:
                case CTDataType.DateTime:
                case CTDataType.Struct:
                case CTDataType.Single:
                case CTDataType.Double:
                    return false;
                default:
                    throw new ArgumentOutOfRangeException("dataType");
            }
        }

        private void GenerateBitFields(IDataPointDescritorViewModel dataPointDescriptor, IUserManager userManager)
        {
            var dataType = dataPointDescriptor.DataPointDescriptor.DataType;
            // Uses 64 bits for Int64 and UInt64 and 32 for every other type, including the 8- and
            // 16-bit ones.
            var bitArray = new BitArrayBitField(dataType == CTDataType.Int64 || dataType == CTDataType.UInt64 ? 64 : 32);
            var dataPointBitFieldController = new DataPointBitFieldController(dataPointDescriptor.DataPointDescriptor, bitArray, userManager);
            // UInt64 is reinterpreted rather than range-checked: ulong.MaxValue becomes -1, which
            // keeps all 64 bits set. Other types go through Convert.ToInt64.
            bitArray.Value = dataType == CTDataType.UInt64 ? unchecked((long)Convert.ToUInt64(dataPointDescriptor.Value)) : Convert.ToInt64(dataPointDescriptor.Value);
            var source = dataPointBitFieldController.GetAvailableBits()
                .Select(bitRow => new BitFieldRowViewModel(bitRow, BitFieldRowValueChanged, _detailsDialogOpener))
                .ToList();

            _itemControlSource = source;
        }

        private void BitFieldRowValueChanged()
        {
            // Each row's bit is prepended, so the first row ends up rightmost, as the least
            // significant bit. Rows checked, unchecked, checked give "1", then "01", then "101".
            var binary = _itemControlSource.Aggregate(
                "",
                (current, bitRow) => $"{Convert.ToInt16(bitRow.IsChecked).ToString(CultureInfo.InvariantCulture)}{current}");
            _numericDisplayViewModel.SetBinaryValue(binary);
        }
    }
}
