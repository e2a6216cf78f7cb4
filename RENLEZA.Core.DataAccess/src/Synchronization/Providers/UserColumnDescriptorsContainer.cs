/*
 * Keeps two lists of user-defined column descriptors for each of DataPoint, Group and Event: a
 * working list that is edited locally and a sync list. Delete, move, rename and register change
 * the working lists and set IsDirty. The sync lists are only ever replaced as a whole. Working
 * lists are loaded from entities whose Id equals the enum's integer value and whose text is XML.
 * They are written back as XML without the columns whose SyncStatus is New.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns;
using RENLEZA.DataAccess.Entities.EntityClasses;

namespace RENLEZA.Core.DataAccess.Synchronization.Providers
{
    public class UserColumnDescriptorsContainer
    {
        /// <summary>
        /// Set to true by every method that edits a working list, even when no column matches the
        /// given name; nothing here resets it.
        /// </summary>
        public bool IsDirty { get; set; }

        private readonly Dictionary<UserDefinedColumnType, List<ColumnDescriptor>> _userDefinedColumns =
            new Dictionary<UserDefinedColumnType, List<ColumnDescriptor>>();

        private readonly Dictionary<UserDefinedColumnType, List<ColumnDescriptor>> _synchUserDefinedColumns =
            new Dictionary<UserDefinedColumnType, List<ColumnDescriptor>>();

        /// <summary>
        /// Both maps get an empty list for exactly three types, so any other UserDefinedColumnType
        /// key throws KeyNotFoundException in every method.
        /// </summary>
        public UserColumnDescriptorsContainer()
        {
            _userDefinedColumns = new Dictionary<UserDefinedColumnType, List<ColumnDescriptor>>();
            _userDefinedColumns[UserDefinedColumnType.DataPoint] = new List<ColumnDescriptor>();
            _userDefinedColumns[UserDefinedColumnType.Group] = new List<ColumnDescriptor>();
            _userDefinedColumns[UserDefinedColumnType.Event] = new List<ColumnDescriptor>();

            _synchUserDefinedColumns = new Dictionary<UserDefinedColumnType, List<ColumnDescriptor>>();
            _synchUserDefinedColumns[UserDefinedColumnType.DataPoint] = new List<ColumnDescriptor>();
            _synchUserDefinedColumns[UserDefinedColumnType.Group] = new List<ColumnDescriptor>();
            _synchUserDefinedColumns[UserDefinedColumnType.Event] = new List<ColumnDescriptor>();
        }

        public List<ColumnDescriptor> GetUserDefinedColumns(UserDefinedColumnType columnType)
        {
            // ToList returns a new list, so reordering it leaves the stored order unchanged. The
            // descriptor objects are shared, though, so editing one changes the stored column.
            return _userDefinedColumns[columnType].ToList();
        }

        public IEnumerable<ColumnDescriptor> GetSyncColumns(UserDefinedColumnType columnType)
        {
            return _synchUserDefinedColumns[columnType].ToList();
        }

        public void SetSynchColumns(UserDefinedColumnType columnType, List<ColumnDescriptor> synchColumns)
        {
            // The caller's list is stored as is, not copied, so later changes the caller makes to
            // it show up in GetSyncColumns.
            _synchUserDefinedColumns[columnType] = synchColumns;
        }

        public void DeleteColumn(UserDefinedColumnType columnType, ColumnDescriptor columnToDelete)
        {
            IsDirty = true;
            _userDefinedColumns[columnType].Remove(columnToDelete);
        }

        public void MoveUserDefinedColumns(UserDefinedColumnType columnType, string name, int newIndex)
        {
            IsDirty = true;
            // SingleOrDefault throws if two columns share the name; a missing name leaves the list
            // unchanged.
            var column = _userDefinedColumns[columnType].SingleOrDefault(col => col.Name == name);
            if (column != null)
            {
                _userDefinedColumns[columnType].Remove(column);
                // newIndex counts positions after the removal. For example, with columns A, B, C,
                // moving A to 2 gives B, C, A. An index above Count throws only after the column
                // has already been removed.
                _userDefinedColumns[columnType].Insert(newIndex, column);
            }
        }

        public void ChangeName(UserDefinedColumnType columnType, string name, string newName)
        {
            IsDirty = true;
            var column = _userDefinedColumns[columnType].SingleOrDefault(col => col.Name == name);
            if (column != null)
            {
                // Nothing checks whether newName is already used, so a rename can create the
                // duplicate that makes later lookups throw.
                column.Name = newName;
            }
        }

        internal void RegisterColumn(UserDefinedColumnType columnType, ColumnDescriptor newColumnDescriptor)
        {
            IsDirty = true;
            _userDefinedColumns[columnType].Add(newColumnDescriptor);
        }

        public void DeserializeColumns(IEnumerable<UserDefinedColumnsEntity> columns)
        {
            // Each working list is replaced outright, which discards unsaved edits without
            // changing IsDirty. A type with no entity gets an empty list, and two entities with
            // the same Id throw.
            _userDefinedColumns[UserDefinedColumnType.Group] = ColumnsDeserialize(columns.SingleOrDefault(col => col.Id == (int)UserDefinedColumnType.Group));
            _userDefinedColumns[UserDefinedColumnType.DataPoint] = ColumnsDeserialize(columns.SingleOrDefault(col => col.Id == (int)UserDefinedColumnType.DataPoint));
            _userDefinedColumns[UserDefinedColumnType.Event] = ColumnsDeserialize(columns.SingleOrDefault(col => col.Id == (int)UserDefinedColumnType.Event));
        }

        private static List<ColumnDescriptor> ColumnsDeserialize(UserDefinedColumnsEntity userDefinedColumnEntity)
        {
            if (userDefinedColumnEntity == null)
            {
                return new List<ColumnDescriptor>();
            }
            var columns = new XmlSerializer(typeof(List<ColumnDescriptor>));
            var columnsString = userDefinedColumnEntity.UserDefinedColumns;
            var list = (List<ColumnDescriptor>)columns.Deserialize(new StringReader(columnsString));
            return list;
        }

        private static string SerializeColumns(List<ColumnDescriptor> columns)
        {
            var sb = new StringBuilder();
            using (var writer = new StringWriter(sb))
            {
                var cols = new XmlSerializer(typeof(List<ColumnDescriptor>));
                cols.Serialize(writer, columns);
            }
            return sb.ToString();
        }

        public string SerializeColumns(UserDefinedColumnType type)
        {
            var columns = _userDefinedColumns[type];
            // Columns still marked New are left out, so saving and then reloading through
            // DeserializeColumns drops them.
            return SerializeColumns(columns.Where(col => col.SyncStatus != SyncStatus.New).ToList());
        }
    }
}
