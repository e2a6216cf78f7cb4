/*
 * Base for user column descriptors: a name, a sync status and the type descriptor that built it,
 * plus a factory for matching value objects.
 */
using System;
using System.Xml.Serialization;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns.ColumnDescriptors;

namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns
{
    /// <summary>
    /// XmlInclude lists the derived descriptors so XmlSerializer can write and read them through
    /// this base type.
    /// </summary>
    [XmlInclude(typeof(RelatedSignalsColumnDescriptor))]
    [XmlInclude(typeof(IntegerColumnDescriptor))]
    [XmlInclude(typeof(DoubleColumnDescriptor))]
    [XmlInclude(typeof(StringColumnDescriptor))]
    [XmlInclude(typeof(BooleanColumnDescriptor))]
    [XmlInclude(typeof(DateTimeColumnDescriptor))]
    public abstract class ColumnDescriptor : IColumnDescriptor
    {
        public string Name { get; set; }
        public SyncStatus SyncStatus { get; set; }

        /// <summary>
        /// Not serialized; after reading, derived types get it from their parameterless
        /// constructors, which pass a new type descriptor.
        /// </summary>
        [XmlIgnore]
        public IGeneralTypeDescriptor TypeDescriptor { get; private set; }

        protected ColumnDescriptor(IGeneralTypeDescriptor typeDescriptor)
        {
            if (typeDescriptor == null) throw new ArgumentNullException("typeDescriptor");

            TypeDescriptor = typeDescriptor;
        }

        public abstract UserDefinedColumnValue CreateValueInstance();
    }
}
