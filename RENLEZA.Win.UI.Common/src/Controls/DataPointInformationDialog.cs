using System;
using System.Globalization;
using System.Windows.Forms;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util;

namespace RENLEZA.Win.UI.Common.Controls
{
    /// <summary>
    /// Shows a data point's description: id, name, group, type, unit, range, default, access, format and enumeration
    /// texts; given the device's data provider, also its description text and its current value (read from the device).
    /// </summary>
    public class DataPointInformationDialog : CTDialog
    {
        private readonly ListView _list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.Nonclickable };
        private readonly IDataPointDescriptor _descriptor;
        private readonly IDeviceDataProvider _dataProvider;
        private readonly IDataPointFormatter _formatter;

        public DataPointInformationDialog(IDataPointDescriptor descriptor)
            : this(descriptor, null, null)
        {
        }

        public DataPointInformationDialog(IDataPointDescriptor descriptor, IDeviceDataProvider dataProvider, IDataPointFormatter formatter)
        {
            if (descriptor == null) throw new ArgumentNullException("descriptor");
            _descriptor = descriptor;
            _dataProvider = dataProvider;
            _formatter = formatter;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            _list.Columns.Add("Property", 140);
            _list.Columns.Add("Value", 260);
            Controls.Add(_list);
            Controls.Add(ok);
            AcceptButton = ok;
            ClientSize = new System.Drawing.Size(420, 320);
            Text = descriptor.Name;
            foreach (var line in GetLines())
            {
                _list.Items.Add(new ListViewItem(line));
            }
        }

        /// <summary>
        /// Shows <paramref name="value"/> (already formatted by the caller) as the data point's value.
        /// </summary>
        public void SetDisplayedValue(string value)
        {
            foreach (ListViewItem item in _list.Items)
            {
                if (item.Text == "Value")
                {
                    item.SubItems[1].Text = value;
                    return;
                }
            }
            _list.Items.Add(new ListViewItem(new[] { "Value", value }));
        }

        /// <summary>
        /// The shown lines as (property, value) pairs.
        /// </summary>
        private string[][] GetLines()
        {
            var d = _descriptor;
            var c = CultureInfo.CurrentCulture;
            var lines = new System.Collections.Generic.List<string[]>
            {
                new[] { "Id", d.DataPointId.ToString(c) },
                new[] { "Name", d.Name },
                new[] { "Group", d.GroupName },
                new[] { "Data type", d.DataType.ToString() },
                new[] { "Unit", d.Unit },
                new[] { "Minimum", d.MinValue.ToString(c) },
                new[] { "Maximum", d.MaxValue.ToString(c) },
                new[] { "Default", d.DefaultValue.ToString(c) },
                new[] { "Access", d.Access.ToString() },
                new[] { "Format", d.FormattingString }
            };
            if (d.IsEnum && d.EnumerationValues != null)
            {
                foreach (var value in d.EnumerationValues)
                {
                    lines.Add(new[] { value.Key.ToString(c), value.Value });
                }
            }
            if (_dataProvider != null)
            {
                lines.Add(new[] { "Description", _dataProvider.GetDataPointDescription(d) });
                var dataPoint = _dataProvider.GetDataPoint(d.DataPointId, true);
                if (dataPoint != null && dataPoint.CurrentValue != null)
                {
                    object value = dataPoint.CurrentValue.Value;
                    lines.Add(new[] { "Value", _formatter != null ? _formatter.FormatValue(d, value, TargetLocale.UI) : Convert.ToString(value, c) });
                }
            }
            return lines.ToArray();
        }
    }
}
