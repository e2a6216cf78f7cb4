/*
 * Typed base for user column values, plus the boolean value, which orders null below any value and
 * otherwise follows bool.CompareTo.
 */
using System;
using System.Xml.Serialization;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns.ColumnDescriptors;

namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns
{
    public abstract class TypedUserDefinedColumnValue<T> : UserDefinedColumnValue
    {
        private T _value;

        public T Value
        {
            get { return _value; }
            // Each assignment raises OnValueChanged, even when the new value equals the old one.
            set
            {
                _value = value;
                OnValueChanged();
            }
        }

        public override object GetValue()
        {
            return Value;
        }

        public override void SetValue(object newValue)
        {
            // The cast throws InvalidCastException for a value of another type; null gives a null
            // Value when T is nullable.
            Value = (T) newValue;
        }
    }

    [XmlType("Boolean")]
    public class BooleanColumnValue : TypedUserDefinedColumnValue<bool?>
    {
        /// <summary>
        /// When made through CreateValueInstance, this default descriptor is replaced by the
        /// initializer right after the constructor runs.
        /// </summary>
        public BooleanColumnValue()
        {
            Descriptor = new BooleanColumnDescriptor();
        }

        public override int CompareTo(IUserDefinedColumnValue obj)
        {
            TypedUserDefinedColumnValue<bool?> other = ((TypedUserDefinedColumnValue<bool?>) obj);
            if (Value == null && other.Value == null)
            {
                return 0;
            }
            if (other.Value == null)
            {
                return 1;
            }
            if (Value == null)
            {
                return -1;
            }

            // Example: false against true gives -1, true against false gives 1.
            return ((bool) Value).CompareTo(other.Value.Value);
        }
    }
}
