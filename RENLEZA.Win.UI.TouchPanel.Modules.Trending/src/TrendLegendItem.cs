/*
 * Wraps one LogEntry as a bindable legend row. Name, group, index and enabled state are read
 * straight from the entry, while Value, Value2 and ValueDifference are strings set only through
 * SetValues or ClearValues. Each setter raises PropertyChanged only when the text actually
 * changes, so repeated cursor updates with identical results do not refresh bound views. The
 * constructor subscribes to the entry's EnabledChanged event, so Unbind must be called when the
 * row is discarded; until then the entry's event keeps a reference to this item. ChangeAssignment
 * updates the VirtualLogGroup first and then records the new group.
 */
using System;
using System.ComponentModel;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util;
using RENLEZA.Util.Logs.LogEntries;
using RENLEZA.Util.Logs.ScalingGroups;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trending
{
    /// <summary>
    /// An item on the list of legends that represents data points on the trend view
    /// </summary>
    public class TrendLegendItem : INotifyPropertyChanged
    {
        private readonly LogEntry _entry;
        private string _value;
        private string _value2;
        private VirtualLogGroup _assignedTo;
        private string _valueDifference;

        /// <summary>
        /// Gets the one-based index of the item
        /// </summary>
        public int Index
        {
            // The stored index is zero-based, so an entry with Index 0 is shown as 1.
            get { return _entry.Index + 1; }
        }

        /// <summary>
        /// Gets the one-based index of the virtual log group this entry is assigned to
        /// </summary>
        public int? VirtualLogGroupIndex
        {
            get
            {
                if (_assignedTo == null)
                {
                    return null;
                }

                // A group whose Index is 2 reports 3. Null means the entry is in no display group.
                return _assignedTo.Index + 1;
            }
        }

        /// <summary>
        /// Gets the name of the data point
        /// </summary>
        public string DataPointName
        {
            get { return _entry.DisplayPrefix + _entry.DataPoint.Name; }
        }

        /// <summary>
        /// Gets the name of the group the item is associated with
        /// </summary>
        public string GroupName
        {
            get { return _entry.DataPoint.GroupName; }
        }

        /// <summary>
        /// Gets the value of the item
        /// </summary>
        public string Value
        {
            get { return _value; }
            private set
            {
                // Strings compare by value, so setting the same text again raises no event.
                if (_value == value)
                {
                    return;
                }

                _value = value;
                OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// Holds the raw first cursor item from the last SetValues call. ClearValues leaves it
        /// untouched.
        /// </summary>
        internal IDataPointValueItem ValueItem { get; private set; }

        /// <summary>
        /// Gets the second value of the item
        /// </summary>
        public string Value2
        {
            get { return _value2; }
            private set
            {
                if (_value2 == value)
                {
                    return;
                }

                _value2 = value;
                OnPropertyChanged("Value2");
            }
        }

        /// <summary>
        /// Gets the value difference between value 2 and value 1
        /// </summary>
        public string ValueDifference
        {
            get { return _valueDifference; }
            private set
            {
                if (_valueDifference == value)
                {
                    return;
                }

                _valueDifference = value;
                OnPropertyChanged("ValueDifference");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the underlying entry is enabled
        /// </summary>
        public bool IsEnabled
        {
            get { return _entry.Enabled; }
        }

        internal LogEntry Entry
        {
            get { return _entry; }
        }

        internal VirtualLogGroup AssignedTo
        {
            get { return _assignedTo; }
            set
            {
                if (_assignedTo == value)
                {
                    return;
                }

                _assignedTo = value;
                // Views bind to the derived index rather than to the group object, so that is the
                // property announced.
                OnPropertyChanged("VirtualLogGroupIndex");
            }
        }

        /// <summary>
        /// Occurs when a property value changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local means an unsubscribe between the null check and the
            // call cannot leave a null handler to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// Creates a new instance of <see cref="TrendLegendItem"/>
        /// </summary>
        /// <param name="entry">The data source entry</param>
        public TrendLegendItem(LogEntry entry)
        {
            if (entry == null)
            {
                throw new ArgumentNullException("entry");
            }

            _entry = entry;
            // The subscription ties this item to the entry's lifetime until Unbind removes it.
            _entry.EnabledChanged += EntryEnabledChanged;
        }

        /// <summary>
        /// Clears the values for the item, setting them to null
        /// </summary>
        public void ClearValues()
        {
            Value = null;
            Value2 = null;
            ValueDifference = null;
        }

        /// <summary>
        /// Sets the values for the legend item using the given data point value items
        /// </summary>
        /// <param name="dataPointDescriptor">Data point descriptor rendering the values</param>
        /// <param name="value">The first value item</param>
        /// <param name="value2">The second value item</param>
        /// <param name="dataPointFormatter">Data point formatter</param>
        public void SetValues(IDataPointDescriptor dataPointDescriptor, IDataPointValueItem value, IDataPointValueItem value2, IDataPointFormatter dataPointFormatter)
        {
            // A missing value item becomes an empty string here, unlike ClearValues, which sets
            // null.
            Value = GetStringValue(value, dataPointDescriptor, dataPointFormatter);
            Value2 = GetStringValue(value2, dataPointDescriptor, dataPointFormatter);

            ValueItem = value;

            // A difference needs both cursors. With only one cursor placed, the two values show
            // text or empty, while the difference is null.
            if (value == null || value2 == null)
            {
                ValueDifference = null;
                return;
            }

            // For example, with value 10 and value2 12.5 the difference item holds 2.5. It is then
            // formatted exactly like the two cursor values.
            ValueDifference = GetStringValue(CreateDifferenceItem(value, value2), dataPointDescriptor, dataPointFormatter);
        }

        private static IDataPointValueItem CreateDifferenceItem(IDataPointValueItem value, IDataPointValueItem value2)
        {
            // the difference is always computed as a double
            return new DataPointValueItem(Convert.ToDouble(value2.Value) - Convert.ToDouble(value.Value), value.Timestamp);
        }

        private string GetStringValue(IDataPointValueItem value, IDataPointDescriptor dataPointDescriptor, IDataPointFormatter dataPointFormatter)
        {
            if (value != null)
            {
                // A supplied formatter takes priority and is given the descriptor. Without one,
                // the entry's own data point formats the whole item and the descriptor is not
                // used.
                if (dataPointFormatter != null)
                {
                   return dataPointFormatter.FormatValue(dataPointDescriptor, value.Value, TargetLocale.UI);
                }
                else
                {
                    return Entry.DataPoint.FormatValue(value, TargetLocale.UI);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Sets this rendering item to this new virtual log group
        /// </summary>
        /// <param name="destination">The destination virtual log group. Can be null, indicating removal from a view (don't assign)</param>
        public void ChangeAssignment(VirtualLogGroup destination)
        {
            VirtualLogGroup origin = AssignedTo;

            // This covers staying in the same group and remaining unassigned, so no group method
            // runs.
            if (origin == destination)
            {
                return;
            }

            if (origin == null)
            {
                // Here destination cannot be null, because the case where both are null returned
                // above.
                destination.AddEntry(Entry);
            }
            else if (destination == null)
            {
                origin.RemoveEntry(Entry);
            }
            else
            {
                // A direct move between groups is used instead of a remove followed by an add.
                origin.MoveEntry(Entry, destination);
            }

            // The field is updated only after the group call returns. If that call throws, the
            // recorded assignment stays at the origin.
            AssignedTo = destination;
        }

        /// <summary>
        /// Unbinds event handlers
        /// </summary>
        public void Unbind()
        {
            // This detaches from the entry so it no longer raises IsEnabled changes on this item.
            _entry.EnabledChanged -= EntryEnabledChanged;
        }

        private void EntryEnabledChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("IsEnabled");
        }
    }
}
