/*
 * Wraps a value of type T as a tree node whose grid columns map by index to the properties
 * TypeDescriptor reports for T, and reads and writes those properties on the wrapped value. When
 * the value raises PropertyChanged, the node asks its grid to redraw it.
 */
using System;
using System.Linq;
using System.ComponentModel;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    public class ValueTreeGridViewNode<T> : TreeGridViewNode, IGridDataProvider, IGridDataUpdater
    {
        public T Value
        {
            get;
            private set;
        }

        /// <summary>
        /// The node text comes from value.ToString(), so value must not be null.
        /// </summary>
        public ValueTreeGridViewNode(T value)
            : base(value.ToString())
        {
            Value = value;

            INotifyPropertyChanged npc = value as INotifyPropertyChanged;
            if(npc != null)
            {
                npc.PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);
            }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RefreshTreeGridView();
        }

        #region IGridDataProvider Members

        public virtual object GetValue(int column)
        {
            var pdc = TypeDescriptor.GetProperties(typeof(T));
            // Columns past the last property read as default(T) and are not editable.
            if (column >= pdc.Count) return default(T);
            return pdc[column].GetValue(Value);
        }

        public virtual bool AllowEdit(int column)
        {
            var pdc = TypeDescriptor.GetProperties(typeof(T));
            if (column >= pdc.Count) return false;
            return !pdc[column].IsReadOnly;
        }

        public virtual void SetValue(object value, int column)
        {
            var pdc = TypeDescriptor.GetProperties(typeof(T));
            var pd = pdc[column];
            // A value of a compatible type is assigned directly; any other value goes through the
            // property's TypeConverter, for example the string "42" for an int property.
            if (pd.PropertyType.IsAssignableFrom(value.GetType()))
            {
                pd.SetValue(Value, value);
            }
            else
            {
                var val = ConvertValue(value, pd);
                pd.SetValue(Value, val);
            }
        }

        protected virtual object ConvertValue(object value, PropertyDescriptor prop)
        {
            return prop.Converter.ConvertFrom(value);
        }

        #endregion
    }
}
