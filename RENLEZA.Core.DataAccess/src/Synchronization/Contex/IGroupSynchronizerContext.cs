namespace RENLEZA.Core.DataAccess.Synchronization.Contex
{
    public interface IGroupSynchronizerContext : ISynchronizerContext, IComparerContext,  IGroupContext
    {

        /// <summary>
        /// Gets the data point synchronizer context.
        /// </summary>
        IDataPointSynchronizerContext DataPointSynchronizerContext { get; }
    }
}
