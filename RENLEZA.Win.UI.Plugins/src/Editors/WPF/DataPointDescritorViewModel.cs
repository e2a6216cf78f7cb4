/*
 * Holds the value being edited for one descriptor together with a snapshot of the value it started
 * from. Value and InitialValue stay null until Initialize runs, which sets both from the given
 * value.
 */
using System;

using RENLEZA.Core.Platform;
using RENLEZA.Win.UI.Plugins.Interfaces;

namespace RENLEZA.Win.UI.Plugins.Editors.WPF
{
    public class DataPointDescritorViewModel : IDataPointCachedValue, IDataPointDescritorViewModel
    {
        private readonly IDataPointDescriptor _dataPointDescriptor;

        private object _initialValue;

        public DataPointDescritorViewModel(IDataPointDescriptor dataPointDescriptor)
        {
            if (dataPointDescriptor == null)
            {
                throw new ArgumentNullException("dataPointDescriptor");
            }

            _dataPointDescriptor = dataPointDescriptor;
        }

        public void Initialize(object oldValue)
        {
            if (oldValue == null)
            {
                throw new ArgumentNullException("oldValue");
            }

            Value = oldValue;
            _initialValue = this.CloneValue(oldValue);
        }

        private object CloneValue(object value)
        {
            // Boxed value types are returned as the same object. Reference types must implement
            // ICloneable, and anything else fails with ArgumentException. A string passes, though
            // its Clone returns the same instance.
            if (value.GetType().IsValueType)
            {
                return value;
            }

            var cloneable = value as ICloneable;
            if (cloneable != null)
            {
                return cloneable.Clone();
            }

            throw new ArgumentException("Could not clone value.");
        }

        public object Value { get; set; }

        public object InitialValue => _initialValue;

        public IDataPointDescriptor DataPointDescriptor => _dataPointDescriptor;
    }
}
