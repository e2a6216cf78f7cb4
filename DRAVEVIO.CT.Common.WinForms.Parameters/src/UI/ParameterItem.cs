using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.UI
{
    /// <summary>
    /// A row of the parameters list: a data point with its formatted value, or a folder (a data point group).
    /// </summary>
    public class ParameterItem : IParameterItem, IDataPointItem
    {
        private readonly IDataPointFormatter _formatter;
        private IDataPointValueItem _rawValue;

        public ParameterItem(IDataPointDescriptor descriptor, IDataPointFormatter formatter)
        {
            DataPointDescriptor = descriptor;
            _formatter = formatter;
            Type = ParameterItemType.DataPoint;
        }

        public ParameterItem(IDataPointGroup group, ParameterItemType type)
        {
            Group = group;
            Type = type;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the group of a folder item.
        /// </summary>
        public IDataPointGroup Group { get; private set; }

        public IDataPointDescriptor DataPointDescriptor { get; private set; }

        public ParameterItemType Type { get; private set; }

        public bool IsDataPoint
        {
            get { return Type == ParameterItemType.DataPoint; }
        }

        public string Id
        {
            get { return IsDataPoint ? DataPointDescriptor.DataPointId.ToString(CultureInfo.InvariantCulture) : string.Empty; }
        }

        public CTDataType DataType
        {
            get { return IsDataPoint ? DataPointDescriptor.DataType : CTDataType.Undefined; }
        }

        public bool IsReadOnly
        {
            get { return !IsDataPoint || (DataPointDescriptor.Access != DPAccess.ReadWrite && DataPointDescriptor.Access != DPAccess.Write); }
        }

        public string Name
        {
            get { return IsDataPoint ? DataPointDescriptor.Name : Type == ParameterItemType.UpFolder ? ".." : Group.GroupName; }
        }

        public string Value
        {
            get { return _rawValue == null || !IsDataPoint ? string.Empty : _formatter.FormatValue(DataPointDescriptor, _rawValue.Value, TargetLocale.UI); }
        }

        public string Unit
        {
            get { return IsDataPoint ? DataPointDescriptor.Unit : string.Empty; }
        }

        public string Min
        {
            get { return IsDataPoint ? DataPointDescriptor.MinValue.ToString(CultureInfo.CurrentCulture) : string.Empty; }
        }

        public string Max
        {
            get { return IsDataPoint ? DataPointDescriptor.MaxValue.ToString(CultureInfo.CurrentCulture) : string.Empty; }
        }

        public IDataPointValueItem RawValue
        {
            get { return _rawValue; }
            set
            {
                if (Equals(_rawValue, value))
                {
                    return;
                }
                _rawValue = value;
                var handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs("Value"));
                }
            }
        }

        private ITaggable Taggable
        {
            get { return IsDataPoint ? (ITaggable)DataPointDescriptor : Group; }
        }

        public IList<string> Tags
        {
            get { return Taggable.Tags; }
        }

        public bool HasTag(string tagName)
        {
            return Taggable.HasTag(tagName);
        }

        public bool HasAnyTag(ICollection<string> tags)
        {
            return Taggable.HasAnyTag(tags);
        }

        public bool AddTag(string tagName)
        {
            return Taggable.AddTag(tagName);
        }

        public bool RemoveTag(string tagName)
        {
            return Taggable.RemoveTag(tagName);
        }
    }
}
