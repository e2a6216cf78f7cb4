/*
 * Gives every concrete user-defined column value a common base: subclasses supply the stored value
 * and its ordering, while the column's name lives on the attached descriptor rather than on the
 * value itself. Renaming through Name writes to that descriptor and then raises ValueChanged, so
 * listeners see a rename as a value change. The descriptor must be assigned before Name is read or
 * written.
 */
using System;
using System.Xml.Serialization;
using RENLEZA.Core.Platform;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns.ColumnValues;

namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns
{
	/// <summary>
	/// Lists the concrete kinds so XmlSerializer can write and read them through a member typed as
	/// this base class.
	/// </summary>
	[XmlInclude(typeof (RelatedItemType))]
	[XmlInclude(typeof (RelatedItem))]
	[XmlInclude(typeof (RelatedItems))]
	[XmlInclude(typeof (DoubleColumnValue))]
	[XmlInclude(typeof (RelatedSignalsColumnValue))]
	[XmlInclude(typeof (BooleanColumnValue))]
	[XmlInclude(typeof (StringColumnValue))]
	[XmlInclude(typeof (DateTimeColumnValue))]
	[XmlInclude(typeof (IntegerColumnValue))]
	public abstract class UserDefinedColumnValue : IUserDefinedColumnValue, IComparable<IUserDefinedColumnValue>
	{
		/// <summary>
		/// Gets the value of this column as an object
		/// </summary>
		/// <returns>The value contained in this column.</returns>
		public abstract object GetValue();

		/// <summary>
		/// Sets the value of this column.
		/// </summary>
		/// <param name="newValue">The value to store in this column.</param>
		public abstract void SetValue(object newValue);

		/// <summary>
		/// Compares this to another column value
		/// </summary>
		/// <param name="other">The other column value to compare against</param>
		/// <returns>The result of the comparison.</returns>
		public abstract int CompareTo(IUserDefinedColumnValue other);


		/// <summary>
		/// Gets the actual Descriptor for this Value
		/// </summary>
		[XmlIgnore]
		public IColumnDescriptor Descriptor { get; set; }

		/// <summary>
		/// Gets the Name of the Column
		/// </summary>
		public String Name
		{
			get { return Descriptor.Name; }
			set
			{
				// Assigning the same name does nothing, so no ValueChanged fires for it.
				if (Descriptor.Name != value)
				{
					Descriptor.Name = value;
					OnValueChanged();
				}
			}
		}

		/// <summary>
		/// Gets the latest SyncStatus for this column
		/// </summary>
		public SyncStatus SyncStatus { get; set; }

		/// <summary>
		/// handles the event for changes in the UDC
		/// </summary>
		public virtual event EventHandler ValueChanged;
		/// <summary>
		/// handles the event for changes in values
		/// </summary>
		protected void OnValueChanged()
		{
			// Copying the delegate first means a handler removed on another thread between the
			// check and the call cannot cause a null invocation.
			EventHandler handler = ValueChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
