using RENLEZA.Core.DataAccess.Synchronization;

namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns
{
    public interface IColumnDescriptor	
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the sync status.
        /// </summary>
        /// <value>The sync status.</value>
        SyncStatus SyncStatus { get; set; }

        /// <summary>
        /// Gets the type descriptor.
        /// </summary>
        /// <value>The type descriptor.</value>
        IGeneralTypeDescriptor TypeDescriptor { get; }
    } 


}
