using System;

namespace RENLEZA.Core.Platform
{
    /// <summary>
    /// A data point value with its timestamp.
    /// </summary>
    [Serializable]
    public class DataPointValueItem : IDataPointValueItem
    {
        public DataPointValueItem(object value, DateTime timestamp)
        {
            Value = value;
            Timestamp = timestamp;
        }

        /// <summary>
        /// Creates a value-less item to search value items by timestamp.
        /// </summary>
        public static IDataPointValueItem GetReferenceItem(DateTime timestamp)
        {
            return new DataPointValueItem(null, timestamp);
        }

        public object Value { get; private set; }

        public DateTime Timestamp { get; private set; }

        public int CompareTo(IDataPointValueItem other)
        {
            return other == null ? 1 : Timestamp.CompareTo(other.Timestamp);
        }

        public int CompareTo(DateTime other)
        {
            return Timestamp.CompareTo(other);
        }

        public override string ToString()
        {
            return string.Format("{0} @ {1:o}", Value, Timestamp);
        }
    }
}
