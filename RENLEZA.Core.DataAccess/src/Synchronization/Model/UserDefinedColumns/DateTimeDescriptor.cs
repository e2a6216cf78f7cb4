/*
 * Date and time type descriptor named "DateTime"; the column descriptors it creates share this
 * instance.
 */
using System;

namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns
{
    public class DateTimeDescriptor : IGeneralTypeDescriptor
    {
        public ColumnDescriptor CreateColumnDescriptor()
        {
            return new DateTimeColumnDescriptor(this);
        }

        public string ValueTypeName
        {
            get { return (typeof(DateTime)).Name;}
        }
    }
}
