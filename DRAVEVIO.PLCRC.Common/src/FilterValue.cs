using System;

namespace DRAVEVIO.PLCRC.Common
{
    /// <summary>
    /// Holds filter values for the filter columns
    /// </summary>
    public class FilterValue
    {
        private readonly object[] values = new object[2];

        /// <summary>
        /// Private constructor for default construction
        /// </summary>
        private FilterValue()
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="FilterValue"/> class.
        /// </summary>
        /// <param name="value">The initial value.</param>
        public FilterValue(object value)
            : this()
        {
            values[0] = value;
        }

        /// <summary>
        /// Gets the value under the index specified.
        /// </summary>
        public object this[FilterValueIndex index]
        {
            get { return values[(int) index]; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance holds a single value.
        /// </summary>
        public bool IsSingle
        {
            get { return ((values[0] != null) && (values[1] == null)); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is empty and hold no value.
        /// </summary>
        public bool IsEmpty
        {
            get { return ((values[0] == null) && (values[1] == null)); }
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            var otherValue = obj as FilterValue;
            if (otherValue == null) return false;

            if (IsEmpty && otherValue.IsEmpty) return true;
            if ((IsEmpty && !otherValue.IsEmpty) || (!IsEmpty && otherValue.IsEmpty)) return false;
            if (IsSingle) return otherValue.IsSingle && values[0].Equals(otherValue.values[0]);

            return (values[0].Equals(otherValue.values[0])) && (values[1].Equals(otherValue.values[1]));
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            if (IsEmpty) return 0;
            if (IsSingle) return values[0].GetHashCode();
            return values[0].GetHashCode() ^ values[1].GetHashCode();
        }

        public FilterValue Add(FilterValueIndex index, object value)
        {
            values[(int)index] = value;
            return this;
        }

        /// <summary>
        /// Gets an empty <see cref="FilterValue"/>
        /// </summary>
        public static FilterValue Empty
        {
            get { return new FilterValue(); }
        }
    }
}
