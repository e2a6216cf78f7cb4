/*
 * Defines the write side of an entity provider: registering sources, tags, roles and cultures,
 * reporting unsaved changes through IsDirty, and Update, optionally given a WPF Dispatcher.
 */
using RENLEZA.Core.DataAccess.Synchronization.Entities;
using RENLEZA.DataAccess.Entities.EntityClasses;
using System.Windows.Threading;

namespace RENLEZA.Core.DataAccess.Synchronization
{
    /// <summary>
    /// Defines a writable data provider object.
    /// </summary>
    public interface IWriteableEntityProvider : IEntityProvider
    {
        void Update();
        void Update(Dispatcher dispatcher);
        bool IsDirty { get; }

        /// <summary>
        /// RegisterSource and RegisterCulture report through an out flag whether a refresh is
        /// needed.
        /// </summary>
        void RegisterSource(AppSourceEntity source, out bool requiresRefresh);

        void RegisterTag(AppTagEntity tag);
        void RegisterRole(RoleEntity roleEntity);
        void RegisterCulture(AppLocaleEntity locale, out bool requiresRefresh);
    }

    
}
