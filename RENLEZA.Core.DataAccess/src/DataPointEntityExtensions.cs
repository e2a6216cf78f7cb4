/*
 * Reads the related items stored in a data point's user-defined column text, returning an empty
 * list when that text has no related-signals column.
 */
namespace RENLEZA.Core.DataAccess
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using RENLEZA.Core.DataAccess.Synchronization.Entities;
    using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns.ColumnValues;
    using RENLEZA.Core.Platform;
    using RENLEZA.DataAccess.Entities.EntityClasses;

    public static class DataPointEntityExtensions
    {
        public static IEnumerable<IRelatedItem> GetRelatedItems(this DataPointEntity entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            // The editor gets a setter and a getter over UserDefinedColumns, so Columns is parsed
            // from the entity's current text; SingleOrDefault below throws if two related-signals
            // columns are present.
            var udcs = new ColumnValueEditor(newValue => entity.UserDefinedColumns = newValue, () => entity.UserDefinedColumns);

            var signalsColumn = udcs.Columns.OfType<RelatedSignalsColumnValue>().SingleOrDefault();
            if (signalsColumn == null)
            {
                return new List<IRelatedItem>();
            }
            return signalsColumn.Value.Signals;
        }
    }
}
