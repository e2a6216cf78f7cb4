namespace RENLEZA.Core.DataAccess.Synchronization.Contex
{
    /// <summary>
    /// Provides context symantics for a synchronizer.
    /// </summary>
    public interface ISynchronizerContext:IComparerContext
    {
        /// <summary>
        /// Gets or sets a value indicating whether to syncronize changed properties.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if synchronize changed properties; otherwise, <c>false</c>.
        /// </value>
        bool SynchronizeChangedProperties { get; }

        /// <summary>
        /// Gets or sets a value whether or not to import new data points.
        /// </summary>
        /// <value><c>true</c> if import new; otherwise, <c>false</c>.</value>
        bool ImportNewData { get;}

        /// <summary>
        /// Gets or sets a value indicating whether to keep extra local data.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if keep extra local data; otherwise, <c>false</c>.
        /// </value>
        bool DeleteLocalOnly { get; }

        /// <summary>
        /// Gets or sets a value indicating whether to move relocated data.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if keep relocated data; otherwise, <c>false</c>.
        /// </value>
        bool MoveRelocatedData { get; }

        /// <summary>
        /// Gets or sets a value indicating whether to sync user defined columns.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if sync user defined columns; otherwise, <c>false</c>.
        /// </value>
        bool AddNewColumns { get; }
    }
}
