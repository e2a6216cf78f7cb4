using System;
using System.Collections.ObjectModel;

namespace RENLEZA.Core.Util.Properties
{
    /// <summary>
    /// Properties keyed by <see cref="CTProperty.PropertyId"/>.
    /// </summary>
    [Serializable]
    public class CTPropertyCollection : KeyedCollection<string, CTProperty>, ICloneable
    {
        protected override string GetKeyForItem(CTProperty item)
        {
            return item.PropertyId;
        }

        /// <summary>
        /// Adds a property; with <paramref name="replace"/> an existing property of the same id is replaced.
        /// </summary>
        public void Add(CTProperty property, bool replace)
        {
            if (replace && Contains(property.PropertyId))
            {
                Remove(property.PropertyId);
            }
            Add(property);
        }

        public CTProperty TryGetByKey(string propertyId)
        {
            return propertyId != null && Contains(propertyId) ? this[propertyId] : null;
        }

        public T TryGetValueByKey<T>(string propertyId, T defaultValue)
        {
            var property = TryGetByKey(propertyId);
            return property != null && property.Value is T ? (T)property.Value : defaultValue;
        }

        /// <summary>
        /// Sets the value of the property with the given id, adding the property when it is missing.
        /// </summary>
        public CTProperty UpdateOrCreate(string propertyId, object value)
        {
            var property = TryGetByKey(propertyId);
            if (property == null)
            {
                property = new CTProperty(propertyId, string.Empty, value);
                Add(property);
            }
            else
            {
                property.Value = value;
            }
            return property;
        }

        /// <summary>
        /// Copies the collection with copies of its properties.
        /// </summary>
        public object Clone()
        {
            var clone = new CTPropertyCollection();
            foreach (var property in this)
            {
                clone.Add((CTProperty)property.Clone());
            }
            return clone;
        }
    }
}
