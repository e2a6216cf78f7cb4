/*
 * Describes a user-defined column whose values are lists of related signals. The parameterless
 * constructor falls back to a new RelatedSingalsDescriptor as its type descriptor, and
 * CreateValueInstance returns an empty RelatedSignalsColumnValue whose Descriptor points back at
 * this instance.
 */
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns.Descriptors;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns.ColumnValues;
using RENLEZA.Core.Platform;

namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns.ColumnDescriptors
{
    public class RelatedSignalsColumnDescriptor: ColumnDescriptor
    {
        public RelatedSignalsColumnDescriptor(IGeneralTypeDescriptor typeDescriptor)
            : base(typeDescriptor)
        {
        }

        public RelatedSignalsColumnDescriptor() : base(new RelatedSingalsDescriptor())
        {
        }

        public override UserDefinedColumnValue CreateValueInstance()
        {
            return new RelatedSignalsColumnValue { Descriptor = this };
        }
    }
}
