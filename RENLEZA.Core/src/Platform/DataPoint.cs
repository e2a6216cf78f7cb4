using System;
using RENLEZA.Core.Exceptions;
using RENLEZA.Core.Util;

namespace RENLEZA.Core.Platform
{
    /// <summary>
    /// This class implements the functionality of storing basic values of a data point(metadata) 
    /// when it is passed as a dictionary to the server.
    /// </summary>
    public class DataPoint : IDataPoint
    {
        #region Fields

		        private IDataPointDescriptor _descriptor;

        private IDataPointValueItem _currentValue;

        #endregion

        #region IDataPoint Members

        /// <inheritdoc cref="IDataPoint.DataPointId"/>
        public int DataPointId
        {
            get { return _descriptor.DataPointId; }
        }

        /// <inheritdoc cref="IDataPoint.Descriptor"/>
        public IDataPointDescriptor Descriptor
        {
            get { return _descriptor; }
        }

        /// <inheritdoc cref="IDataPoint.CurrentValue"/>
        public IDataPointValueItem CurrentValue
        {
            get { return _currentValue; }
        }

        /// <inheritdoc cref="IDataPoint.ValueChanged"/> 
        public event DataPointHandler ValueChanged;

        #endregion

        #region Constructors

        public DataPoint(IDataPointDescriptor descriptor)
        {
            _descriptor = descriptor;
        }

        protected DataPoint()
        {
        }

        #endregion

        #region Methods

        #region Protected utility methods

        /// <summary>
        /// Initializes data point with the given descriptor.
        /// </summary>
        /// <param name="descriptor">Descriptor to use.</param>
        protected void Init(IDataPointDescriptor descriptor)
        {
            if(descriptor == null)
            {
                throw new ArgumentNullException("descriptor");
            }

            if (_descriptor != null)
            {
                throw new ControlTerminalException("descriptor");
            }

            _descriptor = descriptor;
        }

        #endregion Protected utility methods

        #region IDataPoint Members

        /// <summary>
        /// Sets a value for this data point. If the value is is of unsupported data type, an ArgumentException
        /// is thrown. Value can be null and is interpreted as invalid value.
        /// </summary>
        /// <param name="value">Data point value to set.</param> 
        public IDataPointValueItem SetValue(object value)
        {
            return SetValue(value, DateTime.Now);
        }

        /// <summary>
        /// Sets a value for this data point. If the value is is of unsupported data type, an ArgumentException
        /// is thrown. Value can be null and is interpreted as invalid value.
        /// </summary>
        /// <param name="value">Data point value to set.</param> 
        public virtual IDataPointValueItem SetValue(object value, DateTime timestamp)
        {
            var item = new DataPointValueItem(value, timestamp);
            SetValue(item);
            return item;
        }

        /// <inheritdoc cref="IDataPoint.SetValue(IDataPointValueItem)"/>
        public virtual void SetValue(IDataPointValueItem value)
        {
            if(value == null)
            {
                var errorMessage = Exceptions.CoreExceptions.NullNotAllowedForDataPoints;
                errorMessage = string.Format(errorMessage, _descriptor.DataPointId);
                throw new ArgumentNullException("value", errorMessage);
            }
            _currentValue = value;
            if(ValueChanged != null)
            {
                ValueChanged(this, value);
            }
        }

        /// <summary>
        /// Formats the current value of this data point. If current value is null,
        /// method returns an empty string.
        /// </summary>
        /// <param name="locale">The culture to use when formatting a value.</param>
        /// <returns>Current value as a string.</returns>
        public string FormatValue(TargetLocale locale)
        {
            var curr = _currentValue;
            if(curr == null)
            {
                return string.Empty;
            }
            return _descriptor.FormatValue(curr, locale);
        }

        #endregion

        #endregion
    }
}
