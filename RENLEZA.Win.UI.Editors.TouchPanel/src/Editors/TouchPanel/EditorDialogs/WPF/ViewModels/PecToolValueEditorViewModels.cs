using System;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.Platform;
using RENLEZA.Win.UI.Plugins.Editors.WPF;
using RENLEZA.Win.UI.Plugins.Interfaces;

namespace RENLEZA.Win.UI.Editors.TouchPanel.EditorDialogs.WPF.ViewModels
{
    /// <summary>Editor tab of a Boolean data point (a check box).</summary>
    public class BoolPecToolEditorViewModel : BaseEditorViewModel<bool>
    {
        public BoolPecToolEditorViewModel(IDataPointDescritorViewModel dataPoint) : base(dataPoint) { }

        public override string ToolTip => "Boolean editor";

        public override string HeaderFile => string.Empty;

        public override bool CanSave => !IsReadOnly;

        protected override bool ConvertObjectToEditorValue(object value) => Convert.ToBoolean(value);

        protected override bool IsDataTypeCorrect(CTDataType dataType) => dataType == CTDataType.Boolean;
    }

    /// <summary>Editor tab of a text data point.</summary>
    public class TextPecToolEditorViewModel : BaseEditorViewModel<string>
    {
        public TextPecToolEditorViewModel(IDataPointDescritorViewModel dataPoint) : base(dataPoint) { }

        public override string ToolTip => "Text editor";

        public override string HeaderFile => string.Empty;

        public override bool CanSave => !IsReadOnly;

        protected override string ConvertObjectToEditorValue(object value) => Convert.ToString(value);

        protected override bool IsDataTypeCorrect(CTDataType dataType) => dataType == CTDataType.String;
    }

    /// <summary>Editor tab of a date/time data point.</summary>
    public class DateTimePecToolEditorViewModel : BaseEditorViewModel<DateTime>
    {
        public DateTimePecToolEditorViewModel(IDataPointDescritorViewModel dataPoint) : base(dataPoint) { }

        public override string ToolTip => "Date and time editor";

        public override string HeaderFile => string.Empty;

        public override bool CanSave => !IsReadOnly;

        protected override DateTime ConvertObjectToEditorValue(object value) => Convert.ToDateTime(value);

        protected override bool IsDataTypeCorrect(CTDataType dataType) => dataType == CTDataType.DateTime;
    }

    /// <summary>Editor tab of an enumeration data point: one of the descriptor's enumeration values.</summary>
    public class EnumPecToolEditorViewModel : BaseEditorViewModel<int>
    {
        public EnumPecToolEditorViewModel(IDataPointDescritorViewModel dataPoint) : base(dataPoint) { }

        public override string ToolTip => "Enumeration editor";

        public override string HeaderFile => "../../../../Images/Enum.png";

        public IEnumerable<KeyValuePair<int, string>> Values => DataPointDescritorViewModel.DataPointDescriptor.EnumerationValues.OrderBy(v => v.Key);

        public override bool CanSave => !IsReadOnly && DataPointDescritorViewModel.DataPointDescriptor.EnumerationValues.ContainsKey(EditorValue);

        protected override int ConvertObjectToEditorValue(object value) => Convert.ToInt32(value);

        protected override bool IsDataTypeCorrect(CTDataType dataType) => dataType.IsIntegerType();
    }
}
