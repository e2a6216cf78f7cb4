namespace RENLEZA.Core.DataAccess.Synchronization.Contex
{
    public interface IGroupComparerContext : IComparerContext, IGroupContext
    {
        /// <summary>
        /// Gets the data point comparerc context.
        /// </summary>
        IDataPointComparerContext DataPointComparercContext { get; }
    }
}
