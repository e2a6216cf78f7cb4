/*
 * Named related item with an item type; the protected parameterless form starts with an empty name
 * and the default type.
 */
using RENLEZA.Core.Platform;

namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns.ColumnValues
{
    public class RelatedItem : IRelatedItem
    {
        public RelatedItem(string name, RelatedItemType type)
        {
            Name = name;
            ItemType = type;
        }

        protected RelatedItem()
        {
            Name = string.Empty;
        }
        public string Name { get; set; }

        public RelatedItemType ItemType { get; set; }
    }
}
