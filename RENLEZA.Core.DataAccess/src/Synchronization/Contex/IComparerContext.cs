using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns;


namespace RENLEZA.Core.DataAccess.Synchronization.Contex
{
    /// <summary>
    /// Represents a entity comparer context.
    /// </summary>
    public interface IComparerContext
    {
        IList<string> IgnoredProperties { get; }
        IList<string> IgnoredLocalizedProperties { get; }       
        IList<CultureInfo> SynchronizationCultures { get; }
        bool SynchronizeTags { get; }

    }
  
    public interface IDataPointContext
    {
        /// <summary>
        /// Gets or sets a value indicating whether to syncronize units.
        /// </summary>
        /// <value><c>true</c> if syncronize units; otherwise, <c>false</c>.</value>
        bool SynchronizeUnits { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to synce enums.
        /// </summary>
        /// <value><c>true</c> if syncronize enums; otherwise, <c>false</c>.</value>
        bool SynchronizeEnums { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to synchronize bitfields.
        /// </summary>
        /// <value><c>true</c> if synchronize bitfields; otherwise, <c>false</c>.</value>
        bool SynchronizeBitFields { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to synchronize roles.
        /// </summary>
        /// <value><c>true</c> if synchronize roles; otherwise, <c>false</c>.</value>
        bool SynchronizeRoles { get; set; }
    }
}
