namespace RENLEZA.Core.DataAccess.Synchronization.Contex
{
    public interface IDataPointComparerContext : IComparerContext, IDataPointContext
    {
    }

    public interface IDataPointSynchronizerContext : ISynchronizerContext, IDataPointContext
    {
    }
}
