/*
 * Declares the read side shared by every entity provider: the target locale and supported
 * cultures, lookups of locales, sources, tags and roles, a file name, and operations on
 * user-defined columns. IDataEntityProvider, IEventEntityProvider and IWriteableEntityProvider all
 * extend this interface.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Threading;
using System.Collections;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns;
using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using RENLEZA.Core.DataAccess.Synchronization.Entities;

namespace RENLEZA.Core.DataAccess.Synchronization
{   
    /// <summary>
    /// Provides an interface for objects that can provide entities.
    /// </summary>
    public interface IEntityProvider
    {
        CultureInfo TargetLocale { get; }
        /// <summary>
        /// Gets the list of cultures that are supported.
        /// </summary>
        /// <returns>An enumerable list of culture ey.</returns>
        List<CultureInfo> GetSupportedCultures();
        /// <summary>
        /// These collections hold the same entity types that IWriteableEntityProvider takes in
        /// RegisterCulture, RegisterSource and RegisterTag.
        /// </summary>
        EntityCollection<AppLocaleEntity> GetLocales();
        EntityCollection<AppSourceEntity> GetSources();
        EntityCollection<AppTagEntity> GetTags();
        IEnumerable<RoleEntity> GetRoles();
        AppTagEntity TryGetTag(string tagName);
        string FileName { get; }

        /// <summary>
        /// Each column operation takes a UserDefinedColumnType, so the caller picks whether group,
        /// data point or event columns are affected.
        /// </summary>
        void DeleteColumn(UserDefinedColumnType type, ColumnDescriptor columnToDelete);

        void RegisterColumn(UserDefinedColumnType type, ColumnDescriptor newColumn);

        void ChangeName(UserDefinedColumnType type, string oldName, string newName);
        void MoveUserDefinedColumns(UserDefinedColumnType type, string name, int newIndex);
        List<ColumnDescriptor> GetUserDefinedColumns(UserDefinedColumnType columnType);
        IEnumerable<ColumnDescriptor> GetSyncColumns(UserDefinedColumnType columnType);
        void SetSynchColumns(UserDefinedColumnType columnType, List<ColumnDescriptor> synchColumns);

    }
}
