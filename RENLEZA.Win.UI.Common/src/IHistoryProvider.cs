/*
 * Stores an IHistory and reads one back, for entries of one type.
 */
namespace RENLEZA.Win.UI.Common
{
    public interface IHistoryProvider<TDataType>
    {
        void Store(IHistory<TDataType> history);

        IHistory<TDataType> Read();
    }
}
